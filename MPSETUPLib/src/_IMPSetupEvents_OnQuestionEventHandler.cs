/*
 * Handler for question callbacks; its int result goes back to the source object.
 */
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    [ComVisible(false)]
    public delegate int _IMPSetupEvents_OnQuestionEventHandler([In, MarshalAs(UnmanagedType.BStr)] string text);
}
