/*
 * Describes which data format, aspect and storage medium to request from a data object.
 */
using System;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential)]
    struct FORMATETC
    {
        public Int32 cfFormat;
        public IntPtr ptd;
        public UInt32 dwAspect;
        public Int32 lindex;
        public UInt32 tymed;
    }
}
