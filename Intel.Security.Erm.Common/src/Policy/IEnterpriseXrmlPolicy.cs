using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface which describes an XRML policy object.
  /// </summary>
  public interface IEnterpriseXrMLPolicy
  {
    /// <summary>Gets the policy identities.</summary>
    /// <value>The policy identities.</value>
    IEnterprisePolicyIdentities PolicyIdentities { get; }

    /// <summary>Gets the application specific data.</summary>
    /// <value>The application specific data.</value>
    IApplicationSpecificData ApplicationSpecificData { get; }

    /// <summary>Gets the XRML which can be written to XmlDocument.</summary>
    /// <value>The XRML.</value>
    string XrML { get; }

    /// <summary>Gets or sets the policy unique identifier.</summary>
    /// <value>The policy unique identifier.</value>
    string PolicyUniqueIdentifier { get; set; }
  }
}
