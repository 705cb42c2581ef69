/*
 * Numbers five registry root keys from 0 to 4; these are not flags.
 */
namespace Intel.Security.Erm.Common.RegistryMonitor
{
    public enum RegMonRootKey
    {
        RK_HKLM = 0,
        RK_HKCR = 1,
        RK_HKCU = 2,
        RK_HK_USERS = 3,
        RK_HK_CURRENT_CONFIG = 4
    }
}
