/*
 * Drives a native rights-management wrapper: it initializes it from a manifest after a trust
 * check, selects the identity used for protect and unprotect calls, and protects or unprotects
 * files and streams with XrML templates, enterprise policies or existing licenses. COM failures
 * from the native side are mostly rethrown as RightsManagementException. In-place file operations
 * write to a temp file and then copy it over the source through ReplaceFile, which backs up the
 * target while it overwrites. The multi-identity unprotect methods switch the shared Identity for
 * each candidate and restore the earlier one afterwards. Static members locate the local template
 * folder and load the templates in it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Xml;
using ContentProtectionApiLib;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.Policy;
using Microsoft.Win32;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class ProtectionManager : ContentProtectionApiLib.IrmWrapperClass, IDisposable, IIrmSessionIdentities
    {
        /// <summary>
        /// Last identity passed to the native SetErmIdentity; null until the Identity setter first
        /// runs, and compared by UniqueIdentifier to skip repeated native calls.
        /// </summary>
        private IrmIdentity _identity;

        /// <summary>
        /// Leaves Manifest null and does no initialization; Initialize(string) can set the manifest
        /// and run it later.
        /// </summary>
        public ProtectionManager() { }

        /// <summary>
        /// Stores the manifest and initializes at once, so a missing manifest file or a failed
        /// trust check surfaces from the constructor.
        /// </summary>
        public ProtectionManager(string manifestFile) 
        {
            Manifest = manifestFile;
            Initialize();
        }

        /// <summary>
        /// Order matters: the manifest file must exist, the trust check runs next, and only then is
        /// the native wrapper initialized with the manifest path; failure at either early step
        /// leaves the native side untouched.
        /// </summary>
        public void Initialize()
        {
            if (Manifest == null || !File.Exists(Manifest)) { throw new FileNotFoundException(string.Format("Unable to initialize RMS. Assembly Manifest file [{0}] not found", Manifest)); }

            VerifyTrust();

            InitParams initParams = new InitParams();
            initParams.manifestFileName = Manifest;
            this.Initialize(initParams);
        }

        /// <summary>
        /// Sets Manifest before delegating, so the property holds the new path even when
        /// initialization then throws.
        /// </summary>
        public void Initialize(string manifest)
        {
            Manifest = manifest;
            Initialize();
        }

        /// <summary>
        /// Finds a type by full name in the entry assembly through reflection and invokes its
        /// public static VerifyTrust; because the method is static, Invoke ignores the created
        /// instance, and any exception it throws arrives wrapped in TargetInvocationException.
        /// </summary>
        private void VerifyTrust()
        {
            // Verify trust
            Assembly assembly = Assembly.GetEntryAssembly();
            Type assemblyVerifyType = assembly.GetType("Intel.Security.Erm.AuthentiCode.AuthentiCode");
            MethodInfo verifyTrustMethod = assemblyVerifyType.GetMethod("VerifyTrust", BindingFlags.Static | BindingFlags.Public);
            object assemblyVerifyObject = Activator.CreateInstance(assemblyVerifyType);
            verifyTrustMethod.Invoke(assemblyVerifyObject, null);
        }

        public static string DefaultLocalPolicyPath
        {
            get
            {
                string retPath = null;
                string localAppData = Environment.ExpandEnvironmentVariables("%LocalAppData%");

                // ExpandEnvironmentVariables leaves an undefined variable as literal text, so
                // getting the input back unchanged means LocalAppData is not defined and the older
                // profile layout under %userprofile% is used instead.
                if (localAppData.Equals("%LocalAppData%", StringComparison.InvariantCultureIgnoreCase))
                {
                    retPath = @"%userprofile%\Local Settings\Application Data\Microsoft\DRM\Templates";
                }
                else
                {
                    retPath = @"%LocalAppData%\Microsoft\DRM\Templates";
                }

                return Environment.ExpandEnvironmentVariables(retPath);
            }
        }

        public static string CurrentLocalPolicyPath
        {
            get
            {
                string retPath = null;
                // Scans the current user's Office keys for an administrator-set template folder,
                // falling back to DefaultLocalPolicyPath when none is found.
                RegistryKey officeKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);

                if (officeKey != null)
                {
                    using (officeKey)
                    {
                        foreach (string subKeyName in officeKey.GetSubKeyNames())
                        {
                            double version = 0d;

                            // Only numeric subkey names such as "16.0" are treated as Office
                            // versions; other names are skipped.
                            if (double.TryParse(subKeyName, out version))
                            {
                                RegistryKey drmKey = officeKey.OpenSubKey(string.Format(@"{0}\Common\DRM", subKeyName), false);

                                if (drmKey != null)
                                {
                                    using (drmKey)
                                    {
                                        // Passing retPath as the default keeps an earlier match
                                        // when this version lacks the value, so the last version
                                        // in enumeration order that has AdminTemplatePath wins;
                                        // e.g. with "15.0" set and "16.0" unset, the 15.0 path
                                        // survives.
                                        retPath = (string)drmKey.GetValue("AdminTemplatePath", retPath);
                                    }
                                }
                            }
                        }
                    }
                }

                if (retPath == null)
                {
                    retPath = DefaultLocalPolicyPath;
                }

                // Expands any environment variables in the registry value before returning it.
                return Environment.ExpandEnvironmentVariables(retPath);
            }
        }

        public static IEnterpriseXrMLPolicies LocalPolicies
        {
            get
            {
                EnterpriseXrMLPolicies retPolicies = new EnterpriseXrMLPolicies();
                string dirPath = CurrentLocalPolicyPath;

                // A missing folder yields an empty collection; otherwise every file directly in
                // the folder, whatever its extension, is loaded as one XrML policy, without
                // descending into subfolders.
                if (Directory.Exists(dirPath))
                {
                    foreach (string filePath in Directory.GetFiles(dirPath))
                    {
                        retPolicies.Add(new EnterpriseXrMLPolicy(filePath));
                    }
                }

                return retPolicies;
            }
        }

        #region ContentProtectionApiLib.IrmWrapper Methods

        #region ContentProtectionApiLib.IrmWrapper.IdentityManagement Methods

        /// <summary>
        /// Path of the manifest file that Initialize checks and hands to the native wrapper.
        /// </summary>
        public string Manifest { get; set; }

        /// <summary>
        /// Compares case-insensitively by UniqueIdentifier against the current identity list,
        /// without creating identities, and removes every native identity that matches, so
        /// duplicates all go; an unmatched identity is a no-op.
        /// </summary>
        public void RemoveIdentity(IrmIdentity identity)
        {
            IrmIdentityCollection identities = GetIdentities(false);
            foreach (IrmIdentity tempIdentity in identities)
            {
                if (tempIdentity.UniqueIdentifier.Equals(identity.UniqueIdentifier, StringComparison.InvariantCultureIgnoreCase))
                {
                    base.RemoveIdentity(tempIdentity.NativeIdentity);
                }
            }
        }

        /// <summary>
        /// Returns the identity with the latest CreationDate among all identities after activation;
        /// ties keep the one enumerated first and an empty list returns null.
        /// </summary>
        public IrmIdentity ActivateIdentity()
        {
            IrmIdentity newestIdentity = null;

            // Activation runs every time, even when identities already exist.
            this.ActivateUser();

            IrmIdentityCollection allIdentities = GetIdentities(false);

            // find the newest identity
            foreach (IrmIdentity identity in allIdentities)
            {
                if (newestIdentity == null) { newestIdentity = identity; }

                if (identity.CreationDate > newestIdentity.CreationDate)
                {
                    newestIdentity = identity;
                }
            }

            return newestIdentity;
        }

        public IrmIdentity Identity
        {
            get
            {
                return _identity; 
            }
            set
            {
                //// Implements basic caching mechanism so that addtional calls to set have
                //// no effect if the identity has not changed
                if (_identity == null || (!_identity.UniqueIdentifier.Equals(value.UniqueIdentifier, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // The cache is replaced only after the native call returns, so a failing
                    // SetErmIdentity leaves the earlier identity in place.
                    this.SetErmIdentity(value.NativeIdentity);
                    _identity = value;
                }
            }
        }

        /// <summary>
        /// Only when the native list is empty and createOnAbsence is true does it activate a user
        /// and query again, so an existing list is never extended.
        /// </summary>
        public IrmIdentityCollection GetIdentities(bool createOnAbsence)
        {
            ErmIdentities nativeIdentities = base.GetAllIdentities();

            if (nativeIdentities.Count == 0)
            {
                if (createOnAbsence)
                {
                    this.ActivateUser();
                    nativeIdentities = base.GetAllIdentities();
                }
            }

            return new IrmIdentityCollection(nativeIdentities);
        }

        public IrmIdentityCollection GetIdentities(string fileName, bool createOnAbsence)
        {
            // The native call takes the flag as an integer, 1 for true and 0 for false.
            ErmIdentities nativeIdentities = base.GetIdentitiesByFile(fileName, createOnAbsence ? 1 : 0);
            return new IrmIdentityCollection(nativeIdentities);
        }

        public IrmIdentityCollection GetIdentities(IStream inStream, string contentType, bool createOnAbsence)
        {
            // Same as the file overload, but reads the protected content from a COM stream of the
            // given content type.
            ErmIdentities nativeIdentities = base.GetIdentitiesByStream(inStream, contentType, createOnAbsence ? 1 : 0);
            return new IrmIdentityCollection(nativeIdentities);
        }
        #endregion

        #region ContentProtectionApiLib.IrmWrapper.Service Location Methods

        /// <summary>
        /// COM failures from either lookup are rethrown as RightsManagementException.
        /// </summary>
        public string GetServiceLocation(IRMSERVICE_TYPE serviceType)
        {
            try
            {
                switch (serviceType)
                {
                    case IRMSERVICE_TYPE.SERVICE_TYPE_DISTRIBUTION:
                        {
                            // The distribution URL is derived from the licensing URL by
                            // lower-casing it and replacing "licensing" with "distribution", e.g.
                            // ".../_wmcs/licensing" becomes ".../_wmcs/distribution".
                            string distributionUrl = this.GetRmsServiceLocation(SERVICE_TYPE.SERVICE_TYPE_CLIENTLICENSOR);
                            distributionUrl = distributionUrl.ToLowerInvariant().Replace("licensing", "distribution");
                            return distributionUrl;
                        }
                    default:
                        {
                            // Converts by numeric value, so each IRMSERVICE_TYPE other than
                            // distribution must share its number with the matching SERVICE_TYPE
                            // member.
                            return this.GetRmsServiceLocation((SERVICE_TYPE)serviceType);
                        }
                }
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
        }
        #endregion

        #region ContentProtectionApiLib.IrmWrapper.(Un)Protection Methods

        public bool IsFileProtected(string filename)
        {
            // The native call returns an integer, and any non-zero value means protected.
            return (0 != base.IsFileProtected(filename));
        }

        public bool IsStreamProtected(IStream pStreamIn, string bstrContentType)
        {
            return (0 != base.IsStreamProtected(pStreamIn, bstrContentType));
        }

        /// <summary>
        /// Protects with an existing license by handing over its signed issuance license and use
        /// licenses; the native out parameter is cast to IStream.
        /// </summary>
        public IStream ProtectStream(ContentStream inStream, string contentType, IrmContentLicense license)
        {
            object protectedStream = null;

            this.ProtectStreamWithLicense(inStream, out protectedStream, contentType, license.SignedIssuanceLicense, license.UseLicenses);
            return (IStream)protectedStream;
        }

        /// <summary>
        /// The template string is XrML passed through as is; the native argument order puts the
        /// template before the content type.
        /// </summary>
        public IStream ProtectStream(ContentStream inStream, string contentType, string template)
        {
            object protectedStream = null;

            this.ProtectStreamWithXrMLTemplate(inStream, out protectedStream, template, contentType);
            return (IStream)protectedStream;
        }

        /// <summary>
        /// Builds a native policy template from the enterprise policy first, where COM errors are
        /// wrapped; COM errors from the protect call itself propagate unwrapped.
        /// </summary>
        public IStream ProtectStream(ContentStream inStream, string contentType, IEnterprisePolicy policy)
        {
            object ermProtectedStream = null;
            PolicyTemplate ermPolicyTemplate = CreatePolicyTemplate(policy);

            base.ProtectStreamWithTemplate(inStream, out ermProtectedStream, ermPolicyTemplate, contentType);

            return (IStream)ermProtectedStream;
        }

        /// <summary>
        /// Protects in place with the policy's XrML text through the template-string overload.
        /// </summary>
        public void ProtectFile(string sourceFile, IEnterpriseXrMLPolicy policy)
        {
            this.ProtectFile(sourceFile, policy.XrML);
        }

        public void ProtectFile(string sourceFile, IEnterpriseXrMLPolicy policy, string destFile)
        {
            this.ProtectFile(sourceFile, policy.XrML, destFile);
        }

        /// <summary>
        /// In-place protect: output goes to a fresh temp file, which ReplaceFile copies over the
        /// source and then deletes; the finally step removes the temp file only if it still exists,
        /// e.g. when protection or the swap failed.
        /// </summary>
        public void ProtectFile(string sourceFile, string template)
        {
            string tempFile = Path.GetTempFileName();

            try
            {
                this.ProtectFileWithXrMLTemplate(sourceFile, tempFile, template);
                ReplaceFile(tempFile, sourceFile);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
            finally
            {
                if (File.Exists(tempFile)) File.Delete(tempFile);
            }
        }

        /// <summary>
        /// Writes to destFile and leaves the source untouched; only COM failures are wrapped.
        /// </summary>
        public void ProtectFile(string sourceFile, string template, string destFile)
        {
            try
            {
                this.ProtectFileWithXrMLTemplate(sourceFile, destFile, template);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
        }

        /// <summary>
        /// Same temp-file-then-swap flow as the XrML overload, but with a native template built
        /// from the enterprise policy.
        /// </summary>
        public void ProtectFile(string sourceFile, IEnterprisePolicy policy)
        {
            string tempFile = Path.GetTempFileName();
            PolicyTemplate ermPolicyTemplate = CreatePolicyTemplate(policy);

            try
            {
                this.ProtectFileWithTemplate(sourceFile, tempFile, ermPolicyTemplate);
                ReplaceFile(tempFile, sourceFile);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
            finally
            {
                if (File.Exists(tempFile)) File.Delete(tempFile);
            }
        }

        public void ProtectFile(string sourceFile, IEnterprisePolicy policy, string destFile)
        {
            PolicyTemplate ermPolicyTemplate = CreatePolicyTemplate(policy);

            try
            {
                this.ProtectFileWithTemplate(sourceFile, destFile, ermPolicyTemplate);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
        }

        /// <summary>
        /// Delegates to the destination overload with a temp file, which already wraps COM errors,
        /// then swaps the temp file over the source.
        /// </summary>
        public void ProtectFile(string sourceFile, IrmContentLicense license)
        {
            string tempFile = Path.GetTempFileName();

            try
            {
                ProtectFile(sourceFile, tempFile, license);
                ReplaceFile(tempFile, sourceFile);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }            
            finally
            {
                if (File.Exists(tempFile)) File.Delete(tempFile);
            }
        }

        public void ProtectFile(string sourceFile, string destFile, IrmContentLicense license)
        {
            try
            {
                ProtectFileWithLicense(sourceFile, destFile, license.SignedIssuanceLicense, license.UseLicenses);
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
        }

        /// <summary>
        /// Tries each identity in order against the same input stream and returns the first result
        /// that grants VIEW; if none does, the exception carries the last identity's result.
        /// </summary>
        public UnprotectedStreamResult UnprotectStream(ContentStream inStream, string contentType, IrmIdentityCollection identities)
        {
            IrmIdentity restoreIdentity = null;
            UnprotectedStreamResult unprotectedResult = null;

            if (identities == null || identities.Count == 0) { throw new ArgumentException("Identities must not be null or empty"); }

            // Remembered so the finally block can put back the identity in force before the loop;
            // when it is null, the last identity tried stays current.
            restoreIdentity = Identity;

            try
            {
                foreach (IrmIdentity identity in identities)
                {
                    // Switching the shared Identity makes the single-identity overload decrypt as
                    // this identity and record it in the result.
                    Identity = identity;
                    unprotectedResult = UnprotectStream(inStream, contentType);
                    if (unprotectedResult.HasRights(EnterpriseRightsEnum.VIEW))
                    {
                        return unprotectedResult;
                    }
                }

                // No identity had the required rights, so simply throw an exception
                // with the result of the last identity that was tested against
                throw new UnprotectInsufficientRightsException(unprotectedResult);
            }
            finally
            {
                // Restore the identity
                try
                {
                    // Errors while restoring are swallowed so they cannot replace the result or
                    // exception already leaving the try block.
                    if (restoreIdentity != null) { Identity = restoreIdentity; }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Decrypts with the current identity; the native call returns the plain stream together
        /// with policy users, policy information, the license text and use licenses, all wrapped in
        /// one result stamped with Identity.
        /// </summary>
        public UnprotectedStreamResult UnprotectStream(ContentStream inStream, string contentType)
        {
            object unprotectedStream = null;
            PolicyInformation retPolicyInformation = null;
            PolicyTemplateUsers retPolicyUsers = null;
            string license = null;
            UseLicenses retUseLicenses = null;
            UnprotectedStreamResult unprotectedResult = null;

            try
            {
                this.UnProtectStreamEx(inStream, out unprotectedStream, contentType, out retPolicyUsers, out retPolicyInformation, out license, out retUseLicenses);

                unprotectedResult = new UnprotectedStreamResult((IStream)unprotectedStream,
                    new IrmPolicyUsers(retPolicyUsers), new IrmPolicyInformation(retPolicyInformation), new IrmContentLicense(license, retUseLicenses),
                    Identity);

                return unprotectedResult;
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
        }

        /// <summary>
        /// Unlike the stream overload, a rights failure for one identity is caught and the next
        /// identity is tried, while any other exception stops the loop.
        /// </summary>
        public UnprotectedFileResult UnprotectFile(string sourceFile, IrmIdentityCollection identities, EnterpriseRightsEnum requiredRights)
        {
            IrmIdentity restoreIdentity = null;
            UnprotectInsufficientRightsException insufficentException = null;

            if (identities == null || identities.Count == 0) { throw new ArgumentException("Identities must not be null or empty"); }

            restoreIdentity = Identity;

            try
            {
                foreach (IrmIdentity identity in identities)
                {
                    Identity = identity;
                    try
                    {
                        return UnprotectFile(sourceFile, requiredRights);
                    }
                    catch (UnprotectInsufficientRightsException ex)
                    {
                        insufficentException = ex;
                    }
                }

                // Reached only after every identity threw for insufficient rights, since a success
                // returns from inside the loop.
                throw insufficentException;
            }
            finally
            {
                // Restore the identity
                try
                {
                    if (restoreIdentity != null) { Identity = restoreIdentity; }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Unprotects in place: the source is read as a ContentStream, the rights check runs before
        /// anything is written, the plain content goes to a temp file, and that file is copied over
        /// the source.
        /// </summary>
        public UnprotectedFileResult UnprotectFile(string sourceFile, EnterpriseRightsEnum requiredRights)
        {
            ContentStream inStream = null;
            string tempFileName = Path.GetTempFileName();
            UnprotectedFileResult unprotectedResult = null;

            try
            {
                // The content type is the extension without its dot, e.g. "report.docx" gives
                // "docx"; a file with no extension gives an empty string.
                string contentType = Path.GetExtension(sourceFile).Replace(".", "");
                inStream = new ContentStream(sourceFile, FileMode.Open, FileAccess.Read);

                using (inStream)
                {
                    UnprotectedStreamResult streamResult = UnprotectStream(inStream, contentType);
                    if (!streamResult.HasRights(requiredRights))
                    {
                        // Throwing here leaves the source file unchanged, since nothing has been
                        // written yet.
                        throw new UnprotectInsufficientRightsException(streamResult);
                    }

                    ContentStream.WriteToFile(tempFileName, streamResult.Stream);
                    // Closes the source stream before ReplaceFile copies over that same file.
                    inStream.Close();
                    ReplaceFile(tempFileName, sourceFile);
                    // The returned result names the source path, which now holds the unprotected
                    // content.
                    unprotectedResult = new UnprotectedFileResult(sourceFile, streamResult);
                }
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }
            finally
            {
                if (File.Exists(tempFileName)) File.Delete(tempFileName);
            }

            return unprotectedResult;
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds the native template from the policy, exports it as XrML text and parses it into
        /// an XML-backed policy; LoadXml throws if the exported text is not well-formed.
        /// </summary>
        public IEnterpriseXrMLPolicy CreateXrMLPolicyTemplate(IEnterprisePolicy policy)
        {
            PolicyTemplate retPolicyTemplate = CreatePolicyTemplate(policy);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(retPolicyTemplate.GetXrmlTemplate());
            return new EnterpriseXrMLPolicy(doc);
        }

        /// <summary>
        /// Copies an enterprise policy into a fresh native template: rights request URL, expiration
        /// date when set, each application-specific key and value, and each user with that user's
        /// rights. COM failures become RightsManagementException.
        /// </summary>
        private PolicyTemplate CreatePolicyTemplate(IEnterprisePolicy policy)
        {
            PolicyTemplate retPolicyTemplate = null;
            PolicyTemplateUsers policyTemplateUsers = null;

            try
            {
                retPolicyTemplate = CreatePolicyTemplate();
                policyTemplateUsers = retPolicyTemplate.PolicyTemplateUsers;

                retPolicyTemplate.RightsRequestUrl = policy.RightsRequestUrl;

                // DateNotSet marks no expiration, in which case the template's expiration is left
                // as created.
                if (!policy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet))
                {
                    retPolicyTemplate.ContentExpirationDate = policy.ContentExpirationDate;
                }

                if (policy.ApplicationSpecificData != null)
                {
                    foreach (string key in policy.ApplicationSpecificData.Keys)
                    {
                        retPolicyTemplate.SetApplicationSpecificData(key, policy.ApplicationSpecificData[key], 0);
                    }
                }

                if (policy.PolicyTemplateUsers != null)
                {
                    foreach (IEnterprisePolicyUser user in policy.PolicyTemplateUsers)
                    {
                        PolicyTemplateUser policyTemplateUser = policyTemplateUsers.AddPolicyTemplateUser();
                        policyTemplateUser.UserId = user.UserId;

                        if (user.ContentRights != null)
                        {
                            foreach (IEnterpriseContentRight right in user.ContentRights)
                            {
                                ContentRight contentRight = policyTemplateUser.ContentRights.AddContentRight();

                                // Each right ends with the content when an expiration is set,
                                // except for users whose effective rights mask is exactly OWNER;
                                // those rights, and all rights when no expiration is set, get
                                // DateNotSet at both ends.
                                if (!policy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet) &&
                                    !EnterpriseRightsEnum.OWNER.Equals(user.ContentRights.EffectiveRightsMask))
                                {
                                    // Only the start date comes from the right itself; its end
                                    // date is always the policy expiration.
                                    contentRight.DateFrom = right.DateFrom;
                                    contentRight.DateUntil = policy.ContentExpirationDate;
                                }
                                else
                                {
                                    contentRight.DateFrom = contentRight.DateUntil = EnterprisePolicyConstants.DateNotSet;
                                }

                                contentRight.RightName = right.RightName;
                            }
                        }
                    }
                }
            }
            catch (COMException ex)
            {
                throw new RightsManagementException(ex);
            }

            return retPolicyTemplate;
        }

        /// <summary>
        /// Overwrites target with source and then deletes source; target must already exist,
        /// because it is first copied to a temp-folder backup named from its base name plus a GUID,
        /// e.g. "report.&lt;guid&gt;".
        /// </summary>
        public static void ReplaceFile(string source, string target)
        {
            string backupDestination = Path.Combine(Path.GetTempPath(),
                string.Concat(Path.GetFileNameWithoutExtension(target), ".", Guid.NewGuid().ToString()));

            try
            {
                File.Copy(target, backupDestination, true);
            }
            catch (Exception ex)
            {
                // If the backup copy fails, any partial backup is deleted, ignoring errors, and
                // the copy error is rethrown before target is touched.
                try
                {
                    File.Delete(backupDestination);
                }
                catch (Exception) { }

                throw ex;
            }

            // If this overwrite throws, the backup stays in the temp folder and source is kept.
            File.Copy(source, target, true);
            File.Delete(backupDestination);
            File.Delete(source);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the runtime callable wrapper when this object is a COM object; all exceptions
        /// are swallowed, so Dispose never throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (Marshal.IsComObject(this))
                {
                    Marshal.ReleaseComObject(this);
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
