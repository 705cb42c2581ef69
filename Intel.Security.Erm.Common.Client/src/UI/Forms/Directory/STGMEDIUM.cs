using System;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    /// <summary>
    /// Sequential layout must match the native STGMEDIUM filled by GetData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct STGMEDIUM
    {
        public UInt32 tymed;
        public IntPtr hGlobal;
        public IntPtr pUnkForRelease;
    }
}
