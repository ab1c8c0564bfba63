/*
 * Handler signature for warning callbacks: a numeric code and BSTR text.
 */
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    [ComVisible(false)]
    public delegate void _IMPSetupEvents_OnWarningEventHandler([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string text);
}
