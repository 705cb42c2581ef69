using Intel.Security.Erm.Common.Policy;
using ContentProtectionApiLib;
namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    /// <summary>
    /// Wraps each template user as an IrmPolicyUser in source order; a null collection leaves the
    /// list empty.
    /// </summary>
    public class IrmPolicyUsers : EnterprisePolicyUsers
    {
        /// <summary>
        /// Initializes a new instance of an IrmPolicyUsers class by consuming an IPolicyTemplateUsers object.
        /// </summary>
        /// <param name="users"></param>
        public IrmPolicyUsers(IPolicyTemplateUsers users)
        {
            if (users != null)
            {
                foreach (IPolicyTemplateUser pUser in users)
                {
                    Add(new IrmPolicyUser(pUser));
                }
            }
        }
    }
}
