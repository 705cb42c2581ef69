using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface to describe portions of an Enterprise policy.
  /// </summary>
  public interface IEnterprisePolicyInformation
  {
    /// <summary>Gets or sets the description.</summary>
    /// <value>The description.</value>
    string Description { get; set; }

    /// <summary>Gets or sets a value indicating whether [is official template].</summary>
    /// <value><c>true</c> if [is official template]; otherwise, <c>false</c>.</value>
    bool IsOfficialTemplate { get; set; }

    /// <summary>Gets or sets the name.</summary>
    /// <value>The name.</value>
    string Name { get; set; }

    /// <summary>Gets or sets the rights request URL.</summary>
    /// <value>The rights request URL.</value>
    string RightsRequestUrl { get; set; }

    /// <summary>Gets or sets the application specific data.</summary>
    /// <value>The application specific data.</value>
    IApplicationSpecificData ApplicationSpecificData { get; set; }
  }
}
