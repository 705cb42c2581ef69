using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// A simple interface for unit testing purposes.
  /// </summary>
  public interface IIrmSessionIdentities
  {
    /// <summary>
    /// Obtains an IRM/ERM/RMS identity for use with IRM/ERM/RMS  while obtaining no additional Use Or Certification Licenses.
    /// </summary>
    /// <returns></returns>
    IrmIdentity ActivateIdentity();

    /// <summary>
    /// Removes an identity from the machine.
    /// </summary>
    /// <param name="identity">The identity.</param>
    void RemoveIdentity(IrmIdentity identity);

    /// <summary>
    /// Gets all identities associated with the application.
    /// </summary>
    /// <param name="activateOnNone">if set to <c>true</c> [activate on none].</param>
    /// <returns></returns>
    /// <exception cref="RightsManagementException">There are no identities for this application.</exception>
    IrmIdentityCollection GetIdentities(bool activateOnNone);
  }
}
