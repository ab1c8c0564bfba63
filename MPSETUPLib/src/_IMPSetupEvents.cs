/*
 * Declares the dispatch-only callback interface that a setup object calls on its listeners. It
 * reports progress as an integer, errors and warnings as a code plus text, and questions whose int
 * answer goes back to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    [ComImport, Guid("A5ECAD06-CCB6-426D-9905-93EA347EE989"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMPSetupEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnProgress([In] int percents);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnError([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnWarning([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        int OnQuestion([In, MarshalAs(UnmanagedType.BStr)] string text);
    }
}
