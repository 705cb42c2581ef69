/*
 * Bits for the flScope field of DSOP_SCOPE_INIT_INFO. Each constant is one distinct bit from 0x1
 * to 0x200, so several can be ORed together. For example, FLAG_STARTING_SCOPE |
 * FLAG_WANT_PROVIDER_LDAP gives 0x5.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class DSOP_SCOPE_INIT_INFO_FLAGS
    {
        public const uint DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x00000001;
        public const uint DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT = 0x00000002;
        public const uint DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP = 0x00000004;
        public const uint DSOP_SCOPE_FLAG_WANT_PROVIDER_GC = 0x00000008;
        public const uint DSOP_SCOPE_FLAG_WANT_SID_PATH = 0x00000010;
        public const uint DSOP_SCOPE_FLAG_WANT_DOWNLEVEL_BUILTIN_PATH = 0x00000020;
        public const uint DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS = 0x00000040;
        public const uint DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS = 0x00000080;
        public const uint DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS = 0x00000100;
        public const uint DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS = 0x00000200;
    }
}
