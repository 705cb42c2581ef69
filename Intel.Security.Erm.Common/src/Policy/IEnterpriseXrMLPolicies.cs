using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// An interface which represents a collection of Enterprise XrML policies.
  /// </summary>
  public interface IEnterpriseXrMLPolicies : IList<IEnterpriseXrMLPolicy>
  {
    /// <summary>Tries the get.</summary>
    /// <param name="policyName">Name of the policy.</param>
    /// <param name="requestedPolicy">The requested policy.</param>
    /// <returns></returns>
    bool TryGet(string policyName, out IEnterpriseXrMLPolicy requestedPolicy);
  }
}
