using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    /// <summary>
    /// The component's notifications as .NET events; the runtime creates the provider named in
    /// ComEventInterface over the component when a handler is attached.
    /// </summary>
    [ComEventInterface(typeof(_IMPSetupEvents), typeof(_IMPSetupEvents_EventProvider)), ComVisible(false)]
    public interface _IMPSetupEvents_Event
    {
        event _IMPSetupEvents_OnProgressEventHandler OnProgress;
        event _IMPSetupEvents_OnErrorEventHandler OnError;
        event _IMPSetupEvents_OnWarningEventHandler OnWarning;
        event _IMPSetupEvents_OnQuestionEventHandler OnQuestion;
    }
}
