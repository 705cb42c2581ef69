using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// A simple result set which may be returned to the caller when a file has been unprotected by the underlying InformationLayer DLL.
  /// </summary>
  public interface IUnprotectedResult
  {
    /// <summary>Determines whether the the specified [rights] the unprotected object has.</summary>
    /// <param name="rights">The rights.</param>
    /// <returns>
    /// 	<c>true</c> if [has rights] [the specified rights]; otherwise, <c>false</c>.
    /// </returns>
    bool HasRights(EnterpriseRightsEnum rights);

    /// <summary>Gets or sets the identity.</summary>
    /// <value>The identity.</value>
    IrmIdentity Identity { get; set; }

    /// <summary>Gets or sets the license.</summary>
    /// <value>The license.</value>
    IrmContentLicense License { get; set; }

    /// <summary>Gets or sets the policy information.</summary>
    /// <value>The policy information.</value>
    IEnterprisePolicyInformation PolicyInformation { get; set; }

    /// <summary>Gets or sets the policy users.</summary>
    /// <value>The policy users.</value>
    IEnterprisePolicyUsers PolicyUsers { get; set; }
  }
}
