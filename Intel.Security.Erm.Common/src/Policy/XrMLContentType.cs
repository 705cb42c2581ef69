namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// Defines the kinds of XrML content.
  /// </summary>
  public enum XrMLContentType
  {
    /// <summary>
    /// Kinds of XrML document; Unknown is the zero value for anything unclassified.
    /// </summary>
    Unknown = 0,
    ContentLicense = 1,
    OfficialRightsTemplate = 2,
    RightsLabel = 3,
    GroupIdentityCredential = 4,
    ServerLicensorCertificate = 5,
    ClientLicensorCertificate = 6,
    DrmCaCertificate = 7
  }
}
