namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface for policy identity
  /// </summary>
  public interface IEnterprisePolicyIdentity
  {
    /// <summary>Gets or sets the LCID.</summary>
    /// <value>The LCID.</value>
    int LCID { get; set; }

    /// <summary>Gets or sets the name.</summary>
    /// <value>The name.</value>
    string Name { get; set; }

    /// <summary>Gets or sets the description.</summary>
    /// <value>The description.</value>
    string Description { get; set; }
  }
}
