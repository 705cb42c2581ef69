/*
 * Three uplevel filter words laid out in sequence, each holding an OR of DSOP_FILTER_FLAGS_FLAGS
 * bits.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct DSOP_UPLEVEL_FILTER_FLAGS
    {
        public uint flBothModes;
        public uint flMixedModeOnly;
        public uint flNativeModeOnly;
    }
}
