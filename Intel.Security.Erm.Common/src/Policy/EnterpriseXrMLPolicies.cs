using System;
using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A collection of EnterpriseXrMLPolicy Objects
    /// </summary>
    public class EnterpriseXrMLPolicies : List<IEnterpriseXrMLPolicy>, IEnterpriseXrMLPolicies
    {
        /// <summary>
        /// Searches the policy collection for an EnterpriseXrMLPolicy object with a name that matches the name specified.
        /// </summary>
        /// <param name="policyName">The name of the policy object that you want returned.</param>
        /// <param name="requestedPolicy">Will be set to the EnterpriseXrMLPolicy object with a name that matches the value of policyName.</param>
        /// <returns>If an EnterprisePolicyIdentity object associated with an EnterpriseXrMLPolicy object has a name equal to that specified by policyName, requestedPolicy wirh be populated with that value and true will be returned, otherwise false will be returned</returns>
        public bool TryGet(string policyName, out IEnterpriseXrMLPolicy requestedPolicy)
        {
            requestedPolicy = null;
            foreach (IEnterpriseXrMLPolicy policy in this)
            {
                foreach (IEnterprisePolicyIdentity policyIdentity in policy.PolicyIdentities)
                {
                    if (policyIdentity.Name.Equals(policyName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        requestedPolicy = policy;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
