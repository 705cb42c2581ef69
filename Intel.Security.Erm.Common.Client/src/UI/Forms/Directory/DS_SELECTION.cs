/*
 * One picked directory object as native code lays it out. It has four UTF-16 string pointers, an
 * unmanaged pointer to fetched attributes, and the scope-type bits the object came from.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct DS_SELECTION
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzClass;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzUPN;
        public IntPtr pvarFetchedAttributes;
        public uint flScopeType;
    }
}
