/*
 * Option bits for flOptions; the two values are distinct and can be ORed together.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class DSOP_INIT_INFO_FLAGS
    {
        public const uint DSOP_FLAG_MULTISELECT = 0x00000001;
        public const uint DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK = 0x00000002;
    }
}
