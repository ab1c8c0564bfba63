/*
 * Wraps a creatable COM component that installs and uninstalls, and adds, deletes and lists
 * printers. Each extern method is forwarded by the runtime to the same member of IMPSetup, matched
 * by its DispId. The four events come from the _IMPSetupEvents source interface, and each attached
 * handler gets its own connection-point sink.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    /// <summary>
    /// ComSourceInterfaces exposes _IMPSetupEvents, so the component's On* notifications can be
    /// attached as ordinary .NET events.
    /// </summary>
    [ComImport, ComSourceInterfaces("MPSETUPLib._IMPSetupEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("12727FEB-6A92-4F41-928F-752A30531987"), ClassInterface(ClassInterfaceType.None)]
    public class MPSetupClass : IMPSetup, MPSetup, _IMPSetupEvents_Event
    {
        /// <summary>
        /// Calls go straight to the component; a failing HRESULT surfaces as a .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Install([In, MarshalAs(UnmanagedType.BStr)] string path, [In] int set_permissions);

        /// <summary>
        /// DispIds 3 to 6 must equal those in IMPSetup, since both declarations reach the same
        /// component members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Uninstall();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void AddPrinter([In, MarshalAs(UnmanagedType.BStr)] string prn);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void DeletePrinter([In, MarshalAs(UnmanagedType.BStr)] string prn);

        /// <summary>
        /// The component's BSTR result is marshalled back as a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EnumerateAdditionalPrinters();

        /// <summary>
        /// Attaching a handler advises a new sink, and removing it unadvises that sink.
        /// </summary>
        public virtual extern event _IMPSetupEvents_OnProgressEventHandler OnProgress;

        public virtual extern event _IMPSetupEvents_OnErrorEventHandler OnError;

        public virtual extern event _IMPSetupEvents_OnWarningEventHandler OnWarning;

        /// <summary>
        /// Whatever the handler returns goes back to the component as its answer.
        /// </summary>
        public virtual extern event _IMPSetupEvents_OnQuestionEventHandler OnQuestion;
    }
}
