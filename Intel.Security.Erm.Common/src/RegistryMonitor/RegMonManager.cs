/*
 * Translates a RegMonRootKey into a RegistryHive or an open base RegistryKey by using its integer
 * value as an index into two parallel arrays.
 */
using Microsoft.Win32;

namespace Intel.Security.Erm.Common.RegistryMonitor
{
    /// <summary>
    /// Maps the monitor's root keys to the registry's hives and keys.
    /// </summary>
    public static class RegMonManager
    {
        /// <summary>
        /// Index i in both arrays must name the same hive: a value of 2 maps to CurrentUser in
        /// each.
        /// </summary>
        private static readonly RegistryHive[] Hives =
        {
            RegistryHive.LocalMachine, RegistryHive.ClassesRoot, RegistryHive.CurrentUser, RegistryHive.Users, RegistryHive.CurrentConfig
        };

        private static readonly RegistryKey[] Keys =
        {
            Registry.LocalMachine, Registry.ClassesRoot, Registry.CurrentUser, Registry.Users, Registry.CurrentConfig
        };

        public static RegistryHive MapHive(RegMonRootKey rootKey)
        {
            // A value outside 0 to 4 throws IndexOutOfRangeException.
            return Hives[(int)rootKey];
        }

        public static RegistryKey MapKey(RegMonRootKey rootKey)
        {
            return Keys[(int)rootKey];
        }
    }
}
