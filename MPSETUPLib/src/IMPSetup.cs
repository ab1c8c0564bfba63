/*
 * Declares the dual COM interface that drives a setup object: install from a path with an integer
 * flag, uninstall, add or delete a printer by name, and list additional printers as one returned
 * string. Each method is bound to a fixed DispId, and every string crosses as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    [ComImport, Guid("CFA1603C-D60A-4896-B46F-FD4BF02921F8"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMPSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Install([In, MarshalAs(UnmanagedType.BStr)] string path, [In] int set_permissions);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Uninstall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void AddPrinter([In, MarshalAs(UnmanagedType.BStr)] string prn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void DeletePrinter([In, MarshalAs(UnmanagedType.BStr)] string prn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EnumerateAdditionalPrinters();
    }
}
