/*
 * Holds what an unprotect operation returned, namely the policy users, policy information, content
 * license and the identity that did the work, and answers whether that identity holds given
 * rights.
 */
using System;
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class UnprotectedResult : IUnprotectedResult
    {
        public UnprotectedResult() { }

        public UnprotectedResult(IEnterprisePolicyUsers policyUsers, IEnterprisePolicyInformation policyInfo,
            IrmContentLicense license, IrmIdentity identity)
        {
            PolicyUsers = policyUsers;
            PolicyInformation = policyInfo;
            License = license;
            Identity = identity;
        }

        public IEnterprisePolicyUsers PolicyUsers { get; set; }

        public IEnterprisePolicyInformation PolicyInformation { get; set; }

        public IrmContentLicense License { get; set; }

        public IrmIdentity Identity { get; set; }

        public virtual bool HasRights(EnterpriseRightsEnum rights)
        {
            IEnterprisePolicyUser user = null;
            // Both must be set; a default-constructed result throws here instead of answering
            // false.
            if ((PolicyUsers == null) || (Identity == null)) { throw new ArgumentNullException(); }

            // Looks up the identity's email among the policy users and asks that user; an identity
            // missing from the list gets false.
            if (PolicyUsers.TryGet(Identity.EmailIdentity, out user))
            {
                if (user.HasRights(rights)) { return true; }
            }

            return false;
        }
    }
}
