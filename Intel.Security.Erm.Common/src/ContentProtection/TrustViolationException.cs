/*
 * Rights-management exception type that carries only a message.
 */
namespace Intel.Security.Erm.Common.ContentProtection
{
    public class TrustViolationException : RightsManagementException
    {
        public TrustViolationException(string message) : base(message) { }
    }
}
