/*
 * Type codes read from the first two bytes of each property record. Multi-valued codes are the
 * single-valued code plus 0x1000; for example, PT_MV_UNICODE 0x101F is PT_UNICODE 0x001F plus
 * 0x1000.
 */
namespace Intel.Security.Erm.Common.Client.NK2
{
    public enum PropertyTypes
    {
        PT_I2 = 0x0001,
        PT_LONG = 0x0003,
        PT_R4 = 0x0004,
        PT_DOUBLE = 0x0005,
        PT_CURRENCY = 0x0006,
        PT_APPTIME = 0x0007,
        PT_ERROR = 0x000A,
        PT_BOOLEAN = 0x000B,
        PT_OBJECT = 0x000D,
        PT_I8 = 0x0014,
        PT_STRING8 = 0x001E,
        PT_UNICODE = 0x001F,
        PT_SYSTIME = 0x0040,
        PT_CLSID = 0x0048,
        PT_BINARY = 0x0102,
        PT_MV_BINARY = 0x1102,
        PT_MV_STRING8 = 0x101E,
        PT_MV_UNICODE = 0x101F
    }
}
