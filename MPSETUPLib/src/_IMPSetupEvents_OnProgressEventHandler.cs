/*
 * Handler signature for progress callbacks, receiving one integer value.
 */
using System.Runtime.InteropServices;

namespace MPSETUPLib
{
    [ComVisible(false)]
    public delegate void _IMPSetupEvents_OnProgressEventHandler([In] int percents);
}
