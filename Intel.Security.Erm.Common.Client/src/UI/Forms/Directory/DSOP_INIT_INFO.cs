/*
 * Top-level picker setup, laid out for native code. cDsScopeInfos counts the scope entries at the
 * unmanaged pointer aDsScopeInfos, and cAttributesToFetch counts the names at apwzAttributeNames.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct DSOP_INIT_INFO
    {
        public uint cbSize;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzTargetComputer;
        public uint cDsScopeInfos;
        public IntPtr aDsScopeInfos;
        public uint flOptions;
        public uint cAttributesToFetch;
        public IntPtr apwzAttributeNames;
    }
}
