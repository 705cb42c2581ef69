/*
 * Describes one search scope for native code. It holds type and scope bit words, the filter flags
 * embedded inline rather than referenced, two optional strings marshalled as UTF-16 pointers, and
 * an hr result field.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    [Serializable]
    struct DSOP_SCOPE_INIT_INFO
    {
        public uint cbSize;
        public uint flType;
        public uint flScope;
        [MarshalAs(UnmanagedType.Struct)]
        public DSOP_FILTER_FLAGS FilterFlags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzDcName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        public uint hr;        
    }
}
