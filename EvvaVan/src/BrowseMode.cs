/*
 * Page browsing modes, single and continuous, numbered 0 and 1.
 */
namespace EvvaVan
{
    using System.Runtime.InteropServices;

    [Guid("FAD4E375-3116-4F80-8775-0B702B0CE7C9")]
    public enum BrowseMode
    {
        MODE_SINGLE = 0,
        MODE_CONTINUOUS = 1,
    }
}
