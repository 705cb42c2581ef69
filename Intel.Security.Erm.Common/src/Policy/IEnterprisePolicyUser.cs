using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface encapsulation policy user data.
  /// </summary>
  public interface IEnterprisePolicyUser
  {
    /// <summary>Gets the content rights.</summary>
    /// <value>The content rights.</value>
    IEnterpriseContentRights ContentRights { get; }

    /// <summary>Gets or sets the user id.</summary>
    /// <value>The user id.</value>
    string UserId { get; set; }

    /// <summary>Gets or sets the type of the user id.</summary>
    /// <value>The type of the user id.</value>
    string UserIdType { get; set; }

    /// <summary>Determines whether the the specified [rights] user has rights.</summary>
    /// <param name="rights">The rights.</param>
    /// <returns>
    /// 	<c>true</c> if [has rights] [the specified rights]; otherwise, <c>false</c>.
    /// </returns>
    bool HasRights(EnterpriseRightsEnum rights);

    /// <summary>Determines whether the the specified [rights] user has rights ignoring expiration.</summary>
    /// <param name="rights">The rights.</param>
    /// <returns>
    /// 	<c>true</c> if [has rights] [the specified rights]; otherwise, <c>false</c>.
    /// </returns>
    bool HasRightsIgnoreExpiration(EnterpriseRightsEnum rights);
  }
}
