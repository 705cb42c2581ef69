using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// Represents an active IRM/ERM session to the IRM Service and handles interactions with the active user account.
  /// </summary>
  public class IrmSessionIdentities : IIrmSessionIdentities
  {
    #region Constructors ***********************************************************************

    /// <summary>Initializes a new instance of the <see cref="IrmSessionIdentities"/> class.</summary>
    public IrmSessionIdentities()
    {
    }

    /// <summary>Initializes a new instance of the <see cref="IrmSessionIdentities"/> class.</summary>
    /// <param name="session">The IRM/ERM/RMS session connecting to the IRM/ERM/RMS Server.</param>
    public IrmSessionIdentities(IrmSession session)
    {
      Session = session;
    }

    #endregion Constructors ********************************************************************

    #region Instance members *******************************************************************

    #region Properties *************************************************************************

    /// <summary>
    /// Gets or sets the session used for auth and deployment.
    /// </summary>
    /// <value>The session.</value>
    public IrmSession Session { get; set; }

    #endregion Properties **********************************************************************

    #region Methods ****************************************************************************

    /// <summary>Gets the IRM identities given a file.</summary>
    /// <param name="fileName">Path of the file to get identities for</param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns>An IrmIdentityCollection object</returns>
    public IrmIdentityCollection GetIdentitiesByFile(string fileName, bool createIfAbsent = true)
    {
      var identities = new IrmIdentityCollection();
      // Identity lookup is delegated to the native session; the flag goes across interop as 1 or 0
      // rather than a bool.
      identities.AddRange(Session.NativeSession.GetIdentitiesByFile(fileName, createIfAbsent ? 1 : 0));
      return identities;
    }

    /// <summary>Gets the IRM identities given an IStream object.</summary>
    /// <param name="stream">IStream to get IRM identities for</param>
    /// <param name="contentType">The content type of the stream</param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns>An IrmIdentityCollection object</returns>
    public IrmIdentityCollection GetIdentitiesByStream(IStream stream, string contentType, bool createIfAbsent = true)
    {
      var identities = new IrmIdentityCollection();
      // Same 1/0 conversion as the file lookup; the stream is handed to the native layer as given.
      identities.AddRange(Session.NativeSession.GetIdentitiesByStream(stream, contentType, createIfAbsent ? 1 : 0));
      return identities;
    }

    /// <summary>Gets all identities associated with a specified server.</summary>
    /// <param name="server">The server.</param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns></returns>
    public IrmIdentityCollection GetIdentitiesByServer(string server, bool createIfAbsent = true)
    {
      // Filtering by server happens on the managed collection after fetching every identity, so
      // createIfAbsent can trigger user activation even when no identity matches the server.
      var identities = GetIdentities(createIfAbsent);
      return identities.GetIdentitiesByServer(server);
    }

    /// <summary>Gets all identities associated with a specified email address.</summary>
    /// <param name="email">The email address </param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns></returns>
    public IrmIdentityCollection GetIdentitiesByEmail(string email, bool createIfAbsent = true)
    {
      // Fetches all identities first, so an empty machine may be activated before the email filter
      // runs.
      var identities = GetIdentities(createIfAbsent);
      return identities.GetIdentitiesByEmail(email);
    }

    /// <summary>Gets all associated identities.</summary>
    /// <param name="includeExpired">if set to <c>true</c> [include expired].</param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns></returns>
    public IrmIdentityCollection GetDistinctIdentities(bool includeExpired, bool createIfAbsent = true)
    {
      var identities = GetIdentities(createIfAbsent);

      if (!includeExpired)
      {
        // Expired identities are dropped before de-duplication, so a distinct identity whose only
        // entries are expired is left out.
        identities = identities.GetIdentitiesByExpirationStatus(false);
      }

      return identities.GetDistinctIdentities();
    }

    /// <summary>
    /// Gets all associated identities.
    /// </summary>
    /// <param name="expired">if set to <c>true</c> [expired].</param>
    /// <param name="createIfAbsent">if set to <c>true</c> [create if absent].</param>
    /// <returns></returns>
    public IrmIdentityCollection GetIdentitiesByExpirationStatus(bool expired, bool createIfAbsent = true)
    {
      var identities = GetIdentities(createIfAbsent);
      return identities.GetIdentitiesByExpirationStatus(expired);
    }

    /// <summary>
    /// Gets all identities associated with the application.
    /// </summary>
    /// <param name="activateOnNone">if set to <c>true</c> [activate on none].</param>
    /// <returns></returns>
    /// <exception cref="RightsManagementException">There are no identities for this application.</exception>
    public IrmIdentityCollection GetIdentities(bool activateOnNone = true)
    {
      var identities = Session.NativeSession.GetAllIdentities();
      // Activation runs only when nothing is found; if it still yields nothing, an empty
      // collection is returned rather than an exception.
      if (identities.Count == 0 && activateOnNone)
      {
        Session.NativeSession.ActivateUser();
        // Re-query after activation so the new identity is in the returned collection.
        identities = Session.NativeSession.GetAllIdentities();
      }

      return new IrmIdentityCollection(identities);
    }

    /// <summary>
    /// Obtains an IRM/ERM/RMS identity for use with IRM/ERM/RMS  while obtaining no additional Use Or Certification Licenses.
    /// </summary>
    /// <returns></returns>
    public IrmIdentity ActivateIdentity()
    {
      Session.NativeSession.ActivateUser();
      // Passing false for createIfAbsent stops a second activation if the lookup comes back empty.
      return GetDistinctIdentities(false, false).LatestIdentity;
    }

    /// <summary>
    /// Removes all expired identities from the machine.
    /// </summary>
    public void RemoveExpiredIdentities()
    {
      // Passing false stops a user activation on a machine with no identities just to remove
      // expired ones.
      var identities = GetIdentitiesByExpirationStatus(true, false);
            foreach (var identity in identities)
            {
                RemoveIdentity(identity);
            }
        }

    /// <summary>
    /// Removes an identity from the machine.
    /// </summary>
    /// <param name="identity">The identity.</param>
    public void RemoveIdentity(IrmIdentity identity)
    {
      Session.NativeSession.RemoveIdentity(identity.NativeIdentity);
    }

    #endregion Methods *************************************************************************

    #endregion Instance members ****************************************************************
  }
}
