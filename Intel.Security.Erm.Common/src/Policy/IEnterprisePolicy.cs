using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// Represents an Enterprise Policy.
  /// </summary>
  public interface IEnterprisePolicy
  {
    /// <summary>Gets the base object.</summary>
    /// <value>The base object.</value>
    object BaseObject { get; }

    /// <summary>Gets or sets the content expiration date.</summary>
    /// <value>The content expiration..</value>
    System.DateTime ContentExpirationDate { get; set; }

    /// <summary>Gets or sets the description.</summary>
    /// <value>The description.</value>
    string Description { get; set; }

    /// <summary>Gets or sets a value indicating whether [disable client license caching].</summary>
    /// <value>
    /// 	<c>true</c> if [disable client license caching]; otherwise, <c>false</c>.
    /// </value>
    bool DisableClientLicenseCaching { get; set; }

    /// <summary>Gets or sets the name.</summary>
    /// <value>The name.</value>
    string Name { get; set; }

    /// <summary>Gets the policy template users.</summary>
    /// <value>The policy template users.</value>
    IEnterprisePolicyUsers PolicyTemplateUsers { get; }

    /// <summary>Gets or sets the rights request URL.</summary>
    /// <value>The rights request URL.</value>
    string RightsRequestUrl { get; set; }

    /// <summary>Gets or sets the use license renewal days.</summary>
    /// <value>The use license renewal days.</value>
    uint UseLicenseRenewalDays { get; set; }
    /// <summary>Gets a value indicating whether [use license renewal days specified].</summary>
    /// <value>
    /// 	<c>true</c> if [use license renewal days specified]; otherwise, <c>false</c>.
    /// </value>
    int UseLicenseRenewalDaysSpecified { get; }

    /// <summary>Gets or sets the application specific data.</summary>
    /// <value>The application specific data.</value>
    IApplicationSpecificData ApplicationSpecificData { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is official template.</summary>
    /// <value>
    /// 	<c>true</c> if this instance is official template; otherwise, <c>false</c>.
    /// </value>
    bool IsOfficialTemplate { get; set; }
  }
}
