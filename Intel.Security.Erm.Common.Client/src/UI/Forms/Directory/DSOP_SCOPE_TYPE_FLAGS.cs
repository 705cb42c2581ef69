/*
 * Bits for the flType field of DSOP_SCOPE_INIT_INFO. Each constant is a single distinct bit from
 * 0x1 to 0x200, so one scope entry can cover several kinds at once. For example,
 * TYPE_TARGET_COMPUTER | TYPE_UPLEVEL_JOINED_DOMAIN gives 0x3.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class DSOP_SCOPE_TYPE_FLAGS
    {
        public const uint DSOP_SCOPE_TYPE_TARGET_COMPUTER = 0x00000001;
        public const uint DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 0x00000002;
        public const uint DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 0x00000004;
        public const uint DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 0x00000008;
        public const uint DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 0x00000010;
        public const uint DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN = 0x00000020;
        public const uint DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN = 0x00000040;
        public const uint DSOP_SCOPE_TYPE_WORKGROUP = 0x00000080;
        public const uint DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE = 0x00000100;
        public const uint DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE = 0x00000200;
    }
}
