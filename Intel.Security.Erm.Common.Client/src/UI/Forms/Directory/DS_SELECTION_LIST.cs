/*
 * Selection result header: cItems entries and cFetchedAttributes values per entry, followed by the
 * entries.
 */
using System.Security;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct DS_SELECTION_LIST
    {
        public uint cItems;
        public uint cFetchedAttributes;
        public DS_SELECTION[] aDsSelection;
    }
}
