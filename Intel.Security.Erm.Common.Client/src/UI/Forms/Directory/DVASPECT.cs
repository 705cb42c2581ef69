/*
 * Aspect values for FORMATETC.dwAspect, each a distinct bit.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    enum DVASPECT : int
    {
        DVASPECT_CONTENT = 1,
        DVASPECT_THUMBNAIL = 2,
        DVASPECT_ICON = 4,
        DVASPECT_DOCPRINT = 8
    }
}
