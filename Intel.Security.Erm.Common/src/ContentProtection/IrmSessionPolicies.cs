using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using ContentProtectionApiLib;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;
using Microsoft.Win32;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// Represents an active IRM/ERM session to the IRM Service and handles interactions with the active user account.
  /// </summary>
  public class IrmSessionPolicies
  {
    #region Constructors ***********************************************************************

    /// <summary>Initializes a new instance of the <see cref="IrmSessionPolicies"/> class.</summary>
    public IrmSessionPolicies()
    {
    }

    /// <summary>Initializes a new instance of the <see cref="IrmSessionPolicies"/> class.</summary>
    /// <param name="session">The IRM/ERM/RMS session connecting to the IRM/ERM/RMS Server.</param>
    public IrmSessionPolicies(IrmSession session)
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

    /// <summary>The user profile location where local policies will be stored and retrieved.</summary>
    public static string DefaultLocalPolicyPath
    {
      get
      {
        string appDataUserPolicyPath = null;
        // An undefined variable is left unexpanded, so getting the literal text back means the
        // variable is absent.
        string localAppData = Environment.ExpandEnvironmentVariables("%LocalAppData%");
        // On XP LocalAppData doesn't exist, but it does on windows 7//
        if (localAppData.Equals("%LocalAppData%", StringComparison.InvariantCultureIgnoreCase))
        {
          appDataUserPolicyPath = "%userprofile%\\Local Settings\\Application Data\\Microsoft\\DRM\\Templates";
        }
        else
        {
          appDataUserPolicyPath = "%LocalAppData%\\Microsoft\\DRM\\Templates";
        }
        // Expands %userprofile% or %LocalAppData% in the chosen template.
        return Environment.ExpandEnvironmentVariables(appDataUserPolicyPath);
      }
    }

    /// <summary>
    /// The user profile location where local policies will be stored and retrieved for the active user. The value is taken from the Registry if present, otherwise defined by the Windows Rights Management SDK.
    /// </summary>
    public static string CurrentLocalPolicyPath
    {
      get
      {
        string appDataUserPolicyPath = null;
        
        //definitely an RM value
        RegistryKey officeKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office");
        if (officeKey != null)
        {
          using (officeKey)
          {
            // Subkeys are read in registry order, so the last valid version key holding
            // AdminTemplatePath wins.
            foreach (string keyName in officeKey.GetSubKeyNames())
            {
              // Non-numeric subkeys such as "Common" fail TryParse and are skipped; "16.0" passes.
              double versionNumber = 0;
              // Verify the name is a valid version number
              if (double.TryParse(keyName, out versionNumber))
              {
                //The user local policy template path exists in either this versionNo\Common\DRM 
                //branch and will overwrite any subsequent value
                RegistryKey rightsManagementKey = officeKey.OpenSubKey(String.Format(@"{0}\Common\DRM",
                  keyName), false);
                if (rightsManagementKey != null)
                {
                  using (rightsManagementKey)
                  {
                    // The current value is passed as the default, so a version key without
                    // AdminTemplatePath keeps the value found earlier.
                    appDataUserPolicyPath = (string)rightsManagementKey.GetValue("AdminTemplatePath",
                      appDataUserPolicyPath);
                  }
                } //rmskey
              } //valid number
            } //initial loop 
          }
        } //no office key

        //no key? no value? get the default
        if (appDataUserPolicyPath == null)
        {
          // The default path is already expanded; expanding it again below leaves it unchanged.
          appDataUserPolicyPath = DefaultLocalPolicyPath;
        }

        return Environment.ExpandEnvironmentVariables(appDataUserPolicyPath);
      }
    }

    /// <summary>
    /// Gets an IEnumerable loop of all user policies given the CurrentUserPolicyPath
    /// </summary>
    /// <value>The information from the local policies.</value>
    public static IEnterpriseXrMLPolicies Policies
    {
      get
      {
        var policies = new EnterpriseXrMLPolicies();
        string policyPath = CurrentLocalPolicyPath;
        // A missing directory yields an empty collection rather than an exception.
        if (Directory.Exists(policyPath))
        {
          // Every file in the directory is treated as a policy, whatever its extension.
          foreach (string policyFile in Directory.GetFiles(policyPath))
          {
            policies.Add(new EnterpriseXrMLPolicy(policyFile));
          }
        }
        return policies;
      }
    }

    /// <summary>Removes the policy.</summary>
    /// <param name="policy">The policy.</param>
    public static void RemovePolicy(IEnterpriseXrMLPolicy policy)
    {
      var enterprisePolicy = (EnterpriseXrMLPolicy) policy;
      // File.Delete fails on read-only files, so the read-only attribute is replaced first.
      if (File.Exists(enterprisePolicy.PolicyFile) &&
        (File.GetAttributes(enterprisePolicy.PolicyFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
      {
        // Setting Archive replaces all other attributes, clearing ReadOnly.
        File.SetAttributes(enterprisePolicy.PolicyFile, FileAttributes.Archive);
      }
      File.Delete(enterprisePolicy.PolicyFile);
    }

    /// <summary>Removes the policies.</summary>
    public static void RemovePolicies()
    {
      // Policies builds a new collection from a directory snapshot, so deleting files does not
      // disturb this loop.
      foreach (IEnterpriseXrMLPolicy policy in Policies)
      {
        RemovePolicy(policy);
      }
    }

    #endregion Properties **********************************************************************

    #region Methods ****************************************************************************

    #region Methods which interop with unmanaged DLL

    /// <summary>
    /// Creates a policy template.
    /// </summary>
    /// <param name="identity">The identity.</param>
    /// <param name="policy">The policy.</param>
    /// <returns>An IEnterpriseXrMLPolicy</returns>
    public IEnterpriseXrMLPolicy CreateXrMLPolicyTemplate(IrmIdentity identity, IEnterprisePolicy policy)
    {
      // Throws RightsManagementException on COM failure; the template XML is then read into a
      // document.
      PolicyTemplate nativePolicy = CreatePolicyTemplate(identity, policy);
      var xmlDocument = new XmlDocument();
      xmlDocument.LoadXml(nativePolicy.GetXrmlTemplate());
      return new EnterpriseXrMLPolicy(xmlDocument);
    }

    /// <summary>
    /// Creates the policy template.
    /// </summary>
    /// <param name="identity">the identity to assoicate in the policy</param>
    /// <param name="policy">the policy to create</param>
    /// <returns>an unmanage policy template object</returns>
    public PolicyTemplate CreatePolicyTemplate(IrmIdentity identity, IEnterprisePolicy policy)
    {
      PolicyTemplate policyTemplate = null;
      PolicyTemplateUsers policyTemplateUsers = null;

      try
      {
        // The identity must be set on the session before the native template is created, since the
        // native session uses its current identity.
        Session.Identity = identity;
        policyTemplate = Session.NativeSession.CreatePolicyTemplate();
        policyTemplateUsers = policyTemplate.PolicyTemplateUsers;

        policyTemplate.RightsRequestUrl = policy.RightsRequestUrl;

        // DateNotSet marks an unset expiration; the native date is left alone in that case.
        if (!policy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet))
        {
          policyTemplate.ContentExpirationDate = policy.ContentExpirationDate;
        }

        //ASD
        if (policy.ApplicationSpecificData != null)
        {
          foreach (string key in policy.ApplicationSpecificData.Keys)
          {
            policyTemplate.SetApplicationSpecificData(key, policy.ApplicationSpecificData[key], 0);
          }
        }

        if (policy.PolicyTemplateUsers != null)
        {
          foreach (IEnterprisePolicyUser policyUser in policy.PolicyTemplateUsers)
          {
            PolicyTemplateUser policyTemplateUser = policyTemplateUsers.AddPolicyTemplateUser();
            policyTemplateUser.UserId = policyUser.UserId;

            if (policyUser.ContentRights != null)
            {
              foreach (IEnterpriseContentRight policyUserContentRight in policyUser.ContentRights)
              {
                ContentRight contentRight = policyTemplateUser.ContentRights.AddContentRight();

                // Users whose effective rights are exactly OWNER get no date range, so owner
                // access does not expire with the content; a mask of OWNER combined with other
                // rights still gets the dates.
                if (!policy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet) && EnterpriseRightsEnum.OWNER != policyUser.ContentRights.EffectiveRightsMask)
                {
                  contentRight.DateFrom = policyUserContentRight.DateFrom;
                  contentRight.DateUntil = policy.ContentExpirationDate;
                }
                else
                {
                  // Both dates are cleared for unset expiration or owner-only users.
                  contentRight.DateFrom = contentRight.DateUntil = EnterprisePolicyConstants.DateNotSet;
                }
                contentRight.RightName = policyUserContentRight.RightName;
              }
            } //pUser
          } //pTUsers
        } //pTUserEL 
      }
      catch (System.Runtime.InteropServices.COMException ex)
      {
        // Any partly built template is abandoned; only the wrapped exception reaches the caller.
        throw new RightsManagementException(ex);
      }

      return policyTemplate;
    }
    #endregion

    #endregion Methods *************************************************************************
    #endregion Instance members ****************************************************************
  }
}
