using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    /// <summary>
    /// The coclass interface: CoClass lets a caller write new MPSetup() to create the component.
    /// </summary>
    [ComImport, Guid("CFA1603C-D60A-4896-B46F-FD4BF02921F8"), CoClass(typeof(MPSetupClass))]
    public interface MPSetup : IMPSetup, _IMPSetupEvents_Event
    {
    }
}
