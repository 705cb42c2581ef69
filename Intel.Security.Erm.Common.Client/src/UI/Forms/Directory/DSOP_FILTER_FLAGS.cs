/*
 * Pairs three uplevel filter words with one downlevel word, laid out in sequence for native calls.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct DSOP_FILTER_FLAGS
    {
        public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
        public uint flDownlevel;
    }
}
