using System;
using System.Reflection;
using ContentProtectionApiLib;
using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// Represents an active IRM/ERM session to the IRM Service and handles interactions with the active user account.
  /// </summary>
  public class IrmSession
  {
    #region Constructors ***********************************************************************

    /// <summary>
    /// Initializes a new instance of the <see cref="IrmSession"/>.
    /// </summary>
    public IrmSession()
    {
      // The wrapper is static and shared by every session, so creation is locked to keep
      // concurrent constructors from making two instances.
      lock (_lockObject)
      {
        if (_irmWrapper == null)
        {
          _irmWrapper = new IrmWrapperClass();
        }
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IrmSession"/> class.
    /// </summary>
    /// <param name="manifestFile">The path to the MSRMS manifest file.</param>
    public IrmSession(string manifestFile) : this()
    {
      // Runs after the parameterless constructor, so the shared wrapper already exists when
      // Initialize uses it.
      Initialize(manifestFile);
    }

    #endregion Constructors ********************************************************************

    #region Instance members *******************************************************************

    #region Variables **************************************************************************

    /// <summary>
    /// Static lock object guarding creation of the shared wrapper across all instances.
    /// </summary>
    private static readonly object _lockObject = new object();
    protected static IrmWrapperClass _irmWrapper;
    /// <summary>
    /// The identity last set on the shared wrapper, by whichever session set it.
    /// </summary>
    protected static IrmIdentity _wrapperIdentity;
    protected string _manifest;
    protected IrmIdentity _identity;

    #endregion Variables ***********************************************************************

    #region Properties *************************************************************************

    /// <summary>
    /// Gets the full path of the Rights Management Services (RMS) manifest file. This file defines client DRM platform and format versions.
    /// </summary>
    /// <value>The manifest file.</value>
    public string ManifestFile
    {
      get { return _manifest; }
    }

    /// <summary>
    /// Gets the native session.
    /// </summary>
    /// <value>The native session.</value>
    internal IrmWrapperClass NativeSession //don't let anyone see this except DRM.NET developers
    {
      get { return _irmWrapper; }
    }

    /// <summary>
    /// Gets or sets the identity to use when communicating with the RMS servers.
    /// </summary>
    public IrmIdentity Identity
    {
      get { return _identity; }
      set
      {
        // The native identity is set only when the shared wrapper holds another one; unique
        // identifiers compare case-insensitively. A null value throws here.
        if (_wrapperIdentity == null || !_wrapperIdentity.UniqueIdentifier.Equals(value.UniqueIdentifier, StringComparison.InvariantCultureIgnoreCase))
        {
          NativeSession.SetErmIdentity(value.NativeIdentity);
          _wrapperIdentity = value;
        }
        _identity = value;
      }
    }
    #endregion Properties **********************************************************************
    
    #region Methods ****************************************************************************

    #region Methods which interop with unmanaged DLL

    /// <summary>
    /// Initializes the specified manifest file.
    /// </summary>
    /// <param name="manifestFile">The path to the RMS manifest.</param>
    /// <exception cref="System.Exception">IrmSession object has already been initialized</exception>
    /// <exception cref="System.IO.FileNotFoundException">Unable to initialize RMS. Assembly Manifest file [{0}] not found</exception>
    public void Initialize(string manifestFile)
    {
      // An already-initialized session is rejected; _manifest is set only after native
      // initialization succeeds, so a failed attempt can be retried.
      if (!string.IsNullOrEmpty(_manifest))
      {
        throw new Exception("IrmSession object has already been initialized");
      }
      else if (manifestFile == null || !System.IO.File.Exists(manifestFile))
      {
        throw new System.IO.FileNotFoundException(string.Format("Unable to initialize RMS. Assembly Manifest file [{0}] not found", manifestFile));
      }

      // Trust is verified before anything is passed to the native layer; any exception it throws
      // aborts initialization.
      VerifyTrust();

      var initParams = new InitParams {manifestFileName = manifestFile};
      _irmWrapper.Initialize(initParams);
      _manifest = manifestFile;
    }

    private void VerifyTrust()
    {
      var assembly = Assembly.GetEntryAssembly();

      // Loaded by reflection from the entry assembly, so the host executable must contain this
      // type and public static method or this throws.
      Type authenticode = assembly.GetType("Intel.Security.Erm.AuthentiCode.AuthentiCode");
      MethodInfo mi = authenticode.GetMethod("VerifyTrust", BindingFlags.Static | BindingFlags.Public);
      // An instance is created even though the method is static; Invoke ignores the target for
      // static methods.
      object obj = Activator.CreateInstance(authenticode);
      mi.Invoke(obj, null);
    }

    /// <summary>
    /// Gets the Uri to a service location.
    /// </summary>
    /// <param name="serviceType">Type of the service.</param>
    /// <returns>The URL to the services requested.</returns>
    /// <exception cref="RightsManagementException">Failed to retrieve service location</exception>
    public string GetServiceLocation(IRMSERVICE_TYPE serviceType)
    {
      string result;

      try
      {
        switch (serviceType)
        {
          case IRMSERVICE_TYPE.SERVICE_TYPE_DISTRIBUTION:
            result =
              NativeSession.GetRmsServiceLocation(SERVICE_TYPE.SERVICE_TYPE_CLIENTLICENSOR).ToLowerInvariant()
                .Replace("licensing", "distribution");
            break;
          default:
            // Relies on IRMSERVICE_TYPE values matching SERVICE_TYPE numerically for every other
            // type.
            result = NativeSession.GetRmsServiceLocation((SERVICE_TYPE)serviceType);
            break;
        }

      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        // COM failures are wrapped so callers handle a single managed exception type.
        throw new RightsManagementException(ex);
      }

      return result;
    }
    #endregion

    /// <summary>
    /// Gets the identities handler which is used to interact with user identity information.
    /// </summary>
    public IrmSessionIdentities Identities
    {
      // A new handler is made on every access; each one only holds a reference to this session.
      get { return new IrmSessionIdentities(this); }
    }

    /// <summary>
    /// Gets the policies handler which is used to interact with rights policies.
    /// </summary>
    public IrmSessionPolicies Policies
    {
      get { return new IrmSessionPolicies(this); }
    }

    /// <summary>
    /// Protects unmanaged content and other related functions.
    /// </summary>
    public IrmSessionProtector Protector
    {
      get { return new IrmSessionProtector(this); }
    }

    #endregion Methods *************************************************************************
    #endregion Instance members ****************************************************************
  }
}
