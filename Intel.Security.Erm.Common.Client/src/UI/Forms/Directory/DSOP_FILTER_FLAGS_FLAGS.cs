/*
 * Uplevel filter bits for the words in DSOP_UPLEVEL_FILTER_FLAGS. Each constant is a single
 * distinct bit from 0x1 to 0x800, so any combination ORs together without overlap. For example,
 * FILTER_USERS | FILTER_CONTACTS gives 0x402.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class DSOP_FILTER_FLAGS_FLAGS
    {
        public const uint DSOP_FILTER_INCLUDE_ADVANCED_VIEW = 0x00000001;
        public const uint DSOP_FILTER_USERS = 0x00000002;
        public const uint DSOP_FILTER_BUILTIN_GROUPS = 0x00000004;
        public const uint DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 0x00000008;
        public const uint DSOP_FILTER_UNIVERSAL_GROUPS_DL = 0x00000010;
        public const uint DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x00000020;
        public const uint DSOP_FILTER_GLOBAL_GROUPS_DL = 0x00000040;
        public const uint DSOP_FILTER_GLOBAL_GROUPS_SE = 0x00000080;
        public const uint DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 0x00000100;
        public const uint DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x00000200;
        public const uint DSOP_FILTER_CONTACTS = 0x00000400;
        public const uint DSOP_FILTER_COMPUTERS = 0x00000800;
    }
}
