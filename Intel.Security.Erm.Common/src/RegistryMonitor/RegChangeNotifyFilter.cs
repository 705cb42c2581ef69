/*
 * Bit flags naming kinds of registry change; Key | Value combines to 0x0005.
 */
using System;

namespace Intel.Security.Erm.Common.RegistryMonitor
{
    [Flags]
    public enum RegChangeNotifyFilter
    {
        Key = 0x0001,
        Attribute = 0x0002,
        Value = 0x0004,
        Security = 0x0008
    }
}
