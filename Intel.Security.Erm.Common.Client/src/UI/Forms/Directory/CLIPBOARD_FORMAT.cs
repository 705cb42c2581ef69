/*
 * Holds the clipboard format name used to ask for a directory selection list.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class CLIPBOARD_FORMAT
    {
        public const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
    }
}
