/*
 * Integer status codes. E_NOTIMPL needs unchecked because its value exceeds the largest int.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    class HRESULT
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_NOTIMPL = unchecked((int)0x80004001);
    }
}
