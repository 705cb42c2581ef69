using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface encapsulating a collection of policy identities.
  /// </summary>
  public interface IEnterprisePolicyIdentities : IList<IEnterprisePolicyIdentity>
  {
    /// <summary>Tries the get.</summary>
    /// <param name="LCID">The LCID.</param>
    /// <param name="policyIdentity">The policy identity.</param>
    /// <returns></returns>
    bool TryGet(int LCID, out IEnterprisePolicyIdentity policyIdentity);
  }
}
