/*
 * Downlevel filter bits for the uint flDownlevel field of DSOP_FILTER_FLAGS. Each constant has the
 * top bit 0x80000000 set plus one distinct lower bit, so combining them with bitwise OR keeps both
 * the marker and each choice. For example, FILTER_USERS | FILTER_COMPUTERS gives 0x80000009.
 * Because the marker bit is shared, testing for one choice has to check its low bit rather than
 * just whether the result is nonzero.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class DSOP_DOWNLEVEL_FLAGS
    {
        public const uint DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001;
        public const uint DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002;
        public const uint DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004;
        public const uint DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008;
        public const uint DSOP_DOWNLEVEL_FILTER_WORLD = 0x80000010;
        public const uint DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER = 0x80000020;
        public const uint DSOP_DOWNLEVEL_FILTER_ANONYMOUS = 0x80000040;
        public const uint DSOP_DOWNLEVEL_FILTER_BATCH = 0x80000080;
        public const uint DSOP_DOWNLEVEL_FILTER_CREATOR_OWNER = 0x80000100;
        public const uint DSOP_DOWNLEVEL_FILTER_CREATOR_GROUP = 0x80000200;
        public const uint DSOP_DOWNLEVEL_FILTER_DIALUP = 0x80000400;
        public const uint DSOP_DOWNLEVEL_FILTER_INTERACTIVE = 0x80000800;
        public const uint DSOP_DOWNLEVEL_FILTER_NETWORK = 0x80001000;
        public const uint DSOP_DOWNLEVEL_FILTER_SERVICE = 0x80002000;
        public const uint DSOP_DOWNLEVEL_FILTER_SYSTEM = 0x80004000;
        public const uint DSOP_DOWNLEVEL_FILTER_EXCLUDE_BUILTIN_GROUPS = 0x80008000;
        public const uint DSOP_DOWNLEVEL_FILTER_TERMINAL_SERVER = 0x80010000;
        public const uint DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = 0x80020000;
        public const uint DSOP_DOWNLEVEL_FILTER_LOCAL_SERVICE = 0x80040000;
        public const uint DSOP_DOWNLEVEL_FILTER_NETWORK_SERVICE = 0x80080000;
        public const uint DSOP_DOWNLEVEL_FILTER_REMOTE_LOGON = 0x80100000;
    }
}
