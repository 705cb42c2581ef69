/*
 * Text alignment values that IPDFormatTool's SetAlign and GetAlign exchange.
 */
namespace EvvaVan
{
    using System.Runtime.InteropServices;

    [Guid("7693A33C-E0DB-4A6B-943E-76D0D7F13D1C")]
    public enum AlignStyle
    {
        ASLEFT = 0,
        ASMIDDLE = 1,
        ASRIGHT = 2,
    }
}
