using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Xml.Schema;
using System.Diagnostics;

using Intel.Security.Erm.AuthentiCode;
using Intel.Security.Erm.Common;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.Client;
using Intel.Security.Erm.Common.Client.UI;
using Intel.Security.Erm.Common.Client.UI.Forms.Protection;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// Holds the state of one opened document: its policy (Permissions), its content license and
    /// the session identity. The Has* queries and Protect* calls all read this shared state, so
    /// they reflect the last file opened through GetUnencryptedFileStream.
    /// </summary>
    public class ERMHelper
    {
        private const string CONTENT_TYPE_PDF = "pdf";
        private IEnterprisePolicy mPermissions = null;
        private IrmContentLicense m_ContentLicense = null;
        private string mManifestFilePath = null;
        private IrmSession m_IrmSession = null;
        private IrmIdentity m_ProtectionIdentity = null;
        private Intel.Security.Erm.Common.Policy.IEnterprisePolicyInformation mPolicyInfoOnNoAccessDoc = null;

        public LastError LastErr = new LastError();

        public ERMHelper()
        {
        }

        /// <summary>
        /// The finalizer and Cleanup do no work here; the session and streams are not released by
        /// this class.
        /// </summary>
        ~ERMHelper()
        {
            Cleanup();
        }

        public void Cleanup()
        {
        }

        public Intel.Security.Erm.Common.Policy.IEnterprisePolicy Permissions
        {
            get
            {
                // Built on first use with no expiration, so reads on a helper that has opened
                // nothing see an empty policy instead of null.
                if (mPermissions == null)
                {
                    mPermissions = new PermissionsPolicy();
                    mPermissions.ContentExpirationDate = EnterprisePolicyConstants.DateNotSet;
                }
                return mPermissions;

            }
            set
            {
                mPermissions = value;
            }
        }

        /// <summary>
        /// A shallow copy: the user objects are the same instances as in the source, so changing a
        /// user's rights in the copy also changes the source. A null source gives an empty policy.
        /// </summary>
        public IEnterprisePolicy ClonePermissions(IEnterprisePolicy sourcePermissions)
        {
            IEnterprisePolicy targetPermissions = new PermissionsPolicy();
            if (sourcePermissions != null)
            {
                targetPermissions.ApplicationSpecificData = sourcePermissions.ApplicationSpecificData;
                targetPermissions.ContentExpirationDate = sourcePermissions.ContentExpirationDate;
                targetPermissions.Description = sourcePermissions.Description;
                targetPermissions.DisableClientLicenseCaching = sourcePermissions.DisableClientLicenseCaching;
                targetPermissions.IsOfficialTemplate = sourcePermissions.IsOfficialTemplate;
                targetPermissions.Name = sourcePermissions.Name;
                foreach (IEnterprisePolicyUser eUser in sourcePermissions.PolicyTemplateUsers)
                {
                    targetPermissions.PolicyTemplateUsers.Add(eUser);
                }
                targetPermissions.RightsRequestUrl = sourcePermissions.RightsRequestUrl;
                targetPermissions.UseLicenseRenewalDays = sourcePermissions.UseLicenseRenewalDays;
            }
            return targetPermissions;
        }

        /// <summary>
        /// Passing true drops the kept license, so the next protect call builds a policy from the
        /// template or from Permissions instead of reusing the old license.
        /// </summary>
        public IrmContentLicense GetContentLicense(bool bReset)
        {
            if (bReset)
            {
                m_ContentLicense = null;
            }
            return m_ContentLicense;
        }

        public bool HasDocumentProtection
        {
            get
            {
                // A document counts as protected only when at least one user is listed; an empty
                // list means no protection is applied.
                if (Permissions.PolicyTemplateUsers == null)
                    return false;

                return (0 < Permissions.PolicyTemplateUsers.Count);
            }
        }

        private String GetManifestFilePath()
        {
            // Defaults to the running assembly's path with an .xml extension, e.g.
            // ERMPDFViewer.dll gives ERMPDFViewer.xml in the same folder.
            if (mManifestFilePath == null || mManifestFilePath.Length == 0)
            {
                mManifestFilePath = Assembly.GetExecutingAssembly().Location;
                mManifestFilePath = Path.ChangeExtension(mManifestFilePath, "xml");
            }
            return mManifestFilePath;
        }

        // Note: ErmProtectionManager is replaced with IrmSession.Protector
        public IrmSessionProtector ErmProtectionManager
        {
            get
            {
                return IrmSession.Protector;
            }
        }

        public IrmSession IrmSession
        {
            get
            {
                // The session is made and initialised once, on first use, with the manifest path;
                // every later access reuses it.
                if (m_IrmSession == null)
                {
                    m_IrmSession = AuthentiCode.AuthentiCode.CreateIrmSession();
                    m_IrmSession.Initialize(GetManifestFilePath());
                }
                return m_IrmSession;
            }
        }

        public IrmIdentity ProtectionIdentity
        {
            get
            {
                // Chosen lazily from the session identities; a null result is not cached, so the
                // selection runs again on the next read.
                if (m_ProtectionIdentity == null)
                {
                    m_ProtectionIdentity = IrmIdentitySelector.AcquireProtectionIdentity(IrmSession.Identities);
                }
                return m_ProtectionIdentity;
            }
            set
            {
                m_ProtectionIdentity = value;
            }
        }

        private void ReleaseResources()
        {
        }

        // Check whether the input file is protected 
        // parameters
        // input: fname - the input file path
        // return values:
        //      true if the input file is already protected
        //      false otherwise
        public ErmOutput IsFileProtected(string fname)
        {
            // LastErr is shared and reset on each call, so it only describes the most recent
            // operation.
            LastErr.Reset();
            bool bReturn = false;

            try
            {
                PerformanceLog.LogMessage(String.Format("Start IsFileProtected({0})", fname));

                IrmFileProtectorParam pp = new IrmFileProtectorParam(fname);
                bReturn = ErmProtectionManager.IsFileProtected(pp);
            }
            catch (COMException cmEx)
            {
                // The COM HRESULT is kept as an unsigned value, e.g. -2147217387 becomes
                // 0x80041815.
                LastErr.ErrNo = (UInt32)cmEx.ErrorCode;
                LastErr.Message = cmEx.Message;
            }
            catch (Exception e)
            {
                // Each method writes its own fixed code for non-COM failures (F0, F1, F2, F4), so
                // the failing method can be told from the number alone.
                LastErr.ErrNo = 0xFFFFFFF0;
                LastErr.Message = e.Message;
            }

            // On failure the result is false, the same as "not protected"; callers must read
            // LastErr to tell them apart.
            return new ErmOutput(bReturn, null, null, LastErr);
        }

        // Disable/Enable PrintScreen 
        // parameters
        // input: bDisable - true    disable   PrintScreen
        //                   false   enable    PrintScreen
        // return:  none, no exception thrown
        public void DisablePrintScreen(bool bDisable)
        {
            try
            {
                // True is passed as -1, the COM VARIANT_BOOL form of true; false as 0.
                int bDsbl = bDisable ? -1 : 0;
                IrmSession.Protector.RegisterContent(bDsbl);
            }
            catch
            {
                return;
            }
            return;
        }

        // Get the logon user's email address
        public String CurrentUser
        {
            get
            {
                try
                {
                    return ProtectionIdentity.EmailIdentity;
                }
                catch
                {
                    return "";
                }
            }
        }

        // Get the expiration date from the app specific data of the policy
        private DateTime GetAppSpecificDataDocExpiration(IApplicationSpecificData applicationSpecificData)
        {
            DateTime dteReturn = EnterprisePolicyConstants.DateNotSet;
            try
            {
                if (applicationSpecificData == null)
                    return dteReturn;

                // The value is a comma-separated list; the first item that parses as a date is
                // used, and items that do not parse are skipped. With no date present, DateNotSet
                // is returned.
                string rightGMTexp = applicationSpecificData[Constants.KEY_MSODFLTUSER];
                if (rightGMTexp != null && 0 < rightGMTexp.Length)
                {
                    char[] delimiter = { ',' };
                    string[] items = rightGMTexp.Split(delimiter);

                    foreach (string item in items)
                    {
                        try
                        {
                            // Parse is currently a pass through directly down to DateTime.Parse.
                            // As a result, the policy comes in as Local and we convert to UTC
                            // so the product has UTC which is what it expects.
                            DateTime ttime = DateTime.Parse(item, System.Globalization.CultureInfo.InvariantCulture);
                            // Only Local times are converted; a Utc or Unspecified parse result is
                            // kept unchanged.
                            if (ttime.Kind == DateTimeKind.Local)
                            {
                                ttime = ttime.ToUniversalTime();
                            }
                            dteReturn = ttime;
                            break;
                        }
                        catch { }
                    }
                }
            }
            catch { }
            return dteReturn;
        }

        // Get the expiration date of document from policy
        private DateTime GetContentExpirationDate(DateTime dtDefault, IEnterpriseContentRights contentRights)
        {
            DateTime dtReturn = dtDefault;
            foreach (IEnterpriseContentRight right in contentRights)
            {
                // Owner rights are skipped and so never set the expiry; the first other right with
                // an end date decides it and ends the loop.
                if (right.Right != EnterpriseRightsEnum.OWNER && right.DateUntil != EnterprisePolicyConstants.DateNotSet)
                {
                    dtReturn = right.DateUntil;
                    // A non-Local date is returned as it is; only a Local one is turned into UTC.
                    if (dtReturn.Kind != DateTimeKind.Local)
                    {
                        break;
                    }
                    // Convert dtUntil to UTC time. The policy date value is a local time
                    // and should be the same time for every user. It must be converted to 
                    // be known as UTC so the date comparison code will work.
                    dtReturn = dtReturn.ToUniversalTime();
                    break;
                }
            }

            return dtReturn;
        }

        // Read protected doc, unprotect it,
        // and return the unprotected content along with policy and content license stuff
        // parameters
        // input: encrypted_fname - the input file path
        // return values: unprotected document stream
        public ErmOutput GetUnencryptedFileStream(string encrypted_fname)
        {
            bool breturn = false;
            LastErr.Reset();
            FileStream protectedFileStream = null;
            ContentStream pStreamContentsFile = null;
            System.Runtime.InteropServices.ComTypes.IStream outUnencryptedStream = null;
            IntPtr ptrHeapBuffer = IntPtr.Zero;
            // Cleared on every call so a failure reported for an earlier document is never shown
            // for this one.
            mPolicyInfoOnNoAccessDoc = null;

            try
            {
                PerformanceLog.LogMessage("Enter GetUnencryptedFileStream; Reading file into steam");

                // Opened read-only with shared read, so other readers of the same file are not
                // blocked.
                protectedFileStream = new FileStream(encrypted_fname, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Encapsulate the FileStream in 'ContentStream' be able to pass it to the ERM
                pStreamContentsFile = new ContentStream(protectedFileStream);

                PerformanceLog.LogMessage("Start ErmProtectionManager.GetIdentities");

                // Reading ProtectionIdentity may start the session and select an identity; a null
                // result means no account can decrypt, so the open stops here.
                if (ProtectionIdentity == null)
                {
                    throw new Exception("Unexpected error: no valid user accounts found.");
                }

                // Eight bytes receive the 64-bit new position written by IStream.Seek; the buffer
                // is freed in the finally block.
                ptrHeapBuffer = Marshal.AllocHGlobal(8);

                PerformanceLog.LogMessage("Start ErmProtectionManager.UnprotectStream");

                // Start by moving back to the "beginning" of the stream to unprotect
                pStreamContentsFile.Seek(0, (int)Constants.StreamMoveTypes.STREAM_SEEK_SET, ptrHeapBuffer);

                IrmStreamProtectorParam upp = new IrmStreamProtectorParam(ProtectionIdentity,
                                                            pStreamContentsFile, CONTENT_TYPE_PDF);
                // Note: Unprotect the document
                UnprotectedStreamResult usRes = IrmSession.Protector.UnprotectStream(upp);

                // A protected file with no policy users at all is treated as no access; the policy
                // information is kept first so GetRequestURLForLastFailedDocOpen can offer the
                // rights request address for this file.
                if (usRes.PolicyUsers == null || usRes.PolicyUsers.Count == 0)
                {
                    mPolicyInfoOnNoAccessDoc = usRes.PolicyInformation;
                    throw new COMException("Insufficient Access", unchecked((int)0x80041815));
                }

                PerformanceLog.LogMessage("Start usRes.PolicyUsers.TryGet");

                IEnterprisePolicyUser user;
                // The signed-in user must be listed in the policy; a missing entry leaves
                // hasRights false. CurrentUser returns an empty string when the identity lookup
                // throws, so that case falls through to the no-access path.
                bool hasRights = usRes.PolicyUsers.TryGet(CurrentUser, out user);

                if (hasRights)
                {
                    // Owner is checked first because it implies every right; ViewOnly is the
                    // lowest right that still lets the document open.
                    hasRights = user.HasRights(EnterpriseRightsEnum.OWNER);
                    if (!hasRights)
                    {
                        hasRights = user.HasRights(EnterpriseRightsEnum.VIEW);
                    }
                }
                
                if (!hasRights)
                {
                    // Same error code as the empty-policy case, so callers see one access-denied
                    // result whichever check failed.
                    mPolicyInfoOnNoAccessDoc = usRes.PolicyInformation;
                    throw new COMException("Insufficient Access", unchecked((int)0x80041815));
                }
                // Reset the stream of the unprotected content (as required by the ERM)
                usRes.Stream.Seek(0, (int)Constants.StreamMoveTypes.STREAM_SEEK_SET, ptrHeapBuffer);               

                outUnencryptedStream = usRes.Stream;
                
                // reset all the policy data 
                mPermissions = null;
                Permissions.Name = usRes.PolicyInformation.Name;
                Permissions.Description = usRes.PolicyInformation.Description;
                Permissions.IsOfficialTemplate = usRes.PolicyInformation.IsOfficialTemplate;
                Permissions.RightsRequestUrl = usRes.PolicyInformation.RightsRequestUrl;

                //Parse the required policy data
                Permissions.ApplicationSpecificData = usRes.PolicyInformation.ApplicationSpecificData;
                // The expiration from the application data is set first; the per-user rights below
                // may then replace it with a right's own end date.
                Permissions.ContentExpirationDate = GetAppSpecificDataDocExpiration(Permissions.ApplicationSpecificData);

                DateTime exp = EnterprisePolicyConstants.DateNotSet;
                // Every policy user is copied, not just the current one, so the Has* checks can
                // answer for any address. The loop keeps going after a change, so the last user
                // with a dated non-Owner right wins; a user with no such right leaves the current
                // value alone.
                foreach (IEnterprisePolicyUser eUser in usRes.PolicyUsers)
                {
                    Permissions.PolicyTemplateUsers.Add(eUser);
                    exp = GetContentExpirationDate(Permissions.ContentExpirationDate, eUser.ContentRights);
                    if (exp != Permissions.ContentExpirationDate)
                    {
                        Permissions.ContentExpirationDate = exp;
                    }
                }
                // The license is kept so a later protect call can reuse it and keep the document
                // under the same license instead of building a new policy.
                m_ContentLicense = usRes.License;

                breturn = true;

            }// ERM will throw COMException for errors
            catch (COMException cmEx)
            {
                string str = "GetUnencryptedFileStream fail:\n" + "encrypted_fname="
                        + encrypted_fname + "\n" + "message=" + cmEx.Message + "\n"
                        + "StackTrace=" + cmEx.StackTrace;
                Constants.WriteException(str, cmEx);
                LastErr.ErrNo = (UInt32)cmEx.ErrorCode;
                LastErr.Message = cmEx.Message;
            }
            catch (Exception e)
            {
                string str = "GetUnencryptedFileStream fail:\n" + "encrypted_fname="
                        + encrypted_fname + "\n" + "message=" + e.Message + "\n"
                        + "StackTrace=" + e.StackTrace;
                Constants.WriteException(str, e);
                LastErr.ErrNo = 0xFFFFFFF1;
                LastErr.Message = e.Message;
            }
            finally
            {
                // Close wrapper
                if (pStreamContentsFile != null)
                {
                    // Both the wrapper and the file are closed whatever the outcome; the decrypted
                    // content lives in its own stream returned to the caller.
                    pStreamContentsFile.Close();
                }
                // Close original file if it was open and get out of memory.  The rendering
                // uses its own new stream.
                try
                {
                    if (protectedFileStream != null)
                    {
                        protectedFileStream.Close();
                    }
                }
                catch
                {
                }
                if (ptrHeapBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptrHeapBuffer);
                }

                PerformanceLog.LogMessage("Exit GetUnencryptedFileStream");
            }

            return new ErmOutput(breturn, outUnencryptedStream, null, LastErr);
        }

        // The email address entered from Evviria is incorrect if there are things before the 
        // 'mailto:' or 'MAILTO;'.
        // This function detects whether there is incorrect characters in an email entered
        // from Evviria. Regular expression is used for the format checking.
        private bool IsEmailFormat(string inputEmail)
        {
            if (inputEmail == null || inputEmail.Length == 0)
            {
                return false;
            }

            //strip off the content after the first ";"
            char[] delimiter = { ';' };
            string[] items = inputEmail.Split(delimiter);

            // Accepts a local part of letters, digits, '_', '-' or '.', then a dotted domain or a
            // bracketed IPv4 address, ending in a 2-4 letter or 1-3 digit label.
            string format = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

            //perform the "format" check for valid email addrs
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(format);

            if (pattern.IsMatch(items[0].Trim()))
            {
                return true;
            }

            return false;
        }

        // Return the RightsRequestUrl retrieved from the current opened document.
        // The current email address cannot meet the document requirement.
        // bRemoveMailTo
        //  false - return with the "mailto:" string
        //  true - return without the "mailto:" string (if one exists)
        public String GetRequestURLForLastFailedDocOpen(bool bRemoveMailTo)
        {
            // Only set after a failed open; with no such failure or no request URL, the empty
            // string is returned.
            if (mPolicyInfoOnNoAccessDoc != null && mPolicyInfoOnNoAccessDoc.RightsRequestUrl != null)
            {
                String customRequestUrl = mPolicyInfoOnNoAccessDoc.RightsRequestUrl;
                if (bRemoveMailTo)
                {
                    // Only the lowercase form is removed, and in every place it occurs.
                    customRequestUrl = customRequestUrl.Replace("mailto:", "");
                }
                else
                {
                    //Return the right URL format with the "mailto:"
                    bool contains = mPolicyInfoOnNoAccessDoc.RightsRequestUrl.StartsWith("mailto:",
                                                            true, //ignore case
                                                            null); //current culture

                    //Fix the URL format
                    if (!contains && IsEmailFormat(customRequestUrl))
                    {
                        return string.Format("mailto:{0}", customRequestUrl);
                    }
                }
                return customRequestUrl;
            }
            return "";
        }

        // Protect a document by using an XRML template
        // parameters
        // input: inStream - a stream containing the content of the unprotected PDF doc
        //        xrmlTemplate - the XRML template content string
        // return: the content of the protected PDF doc if succeeded. 
        public ErmOutput ProtectStreamWithXrmlTemplate(System.Runtime.InteropServices.ComTypes.IStream inStream, string xrmlTemplate)
        {
            bool bReturn = false;
            object protectedOutStream = null;
            LastErr.Reset();

            try
            {
                PerformanceLog.LogMessage("Enter ProtectStreamWithXrmlTemplate");

                using (ContentStream ip = new ContentStream(inStream))
                {
                    ProtectedStreamResult ps;
                    // When a license from the opened document exists it takes priority and the
                    // xrmlTemplate argument is ignored; a reset through GetContentLicense(true) is
                    // needed to use the template.
                    if (GetContentLicense(false) != null)
                    {
                        IrmStreamLicenseProtectorParam pp = new
                            IrmStreamLicenseProtectorParam(ProtectionIdentity,
                                                            ip, CONTENT_TYPE_PDF, m_ContentLicense);

                        ps = IrmSession.Protector.ProtectStream(pp);
                    }
                    else
                    {
                        IrmStreamPolicyProtectorParam pp = new
                            IrmStreamPolicyProtectorParam(ProtectionIdentity, ip, CONTENT_TYPE_PDF,
                            EnterpriseXrMLPolicy.CreateByXrML(xrmlTemplate));

                        // Protect document
                        ps = IrmSession.Protector.ProtectStream(pp);
                    }

                    // success
                    protectedOutStream = ps.ProtectedStream;
                    bReturn = true;
                }
            }
            catch (COMException cmEx)
            {
                String xml;
                // Null templates are logged as "[null]" so the log line is still built.
                if (xrmlTemplate == null)
                {
                    xml = "[null]";
                }
                else
                {
                    xml = xrmlTemplate;
                }
                string str = String.Format("ProtectFileWithXrmlTemplate fail:\nxrmlTemplate={0}\nmessage={1}\nStackTrace={2}", xml, cmEx.Message, cmEx.StackTrace);
                Constants.WriteException(str, cmEx);
                LastErr.ErrNo = (UInt32)cmEx.ErrorCode;
                LastErr.Message = cmEx.Message;
            }
            catch (Exception e)
            {
                String xml;
                if (xrmlTemplate == null)
                {
                    xml = "[null]";
                }
                else
                {
                    xml = xrmlTemplate;
                }
                string str = String.Format("ProtectFileWithXrmlTemplate fail:\nxrmlTemplate={0}\nmessage={1}\nStackTrace={2}", xml, e.Message, e.StackTrace);
                Constants.WriteException(str, e);
                LastErr.ErrNo = 0xFFFFFFF2;
                LastErr.Message = e.Message;
            }
            finally
            {
                PerformanceLog.LogMessage("Exit ProtectStreamWithXrmlTemplate");
            }
            return new ErmOutput(bReturn, protectedOutStream, null, LastErr);
        }
        // Protect a document by using a user created policy template
        // parameters
        // input: inStream - a stream containing the content of the unprotected PDF doc
        // return: the content of the protected PDF doc if succeed. 
        public ErmOutput ProtectStreamWithTemplate(System.Runtime.InteropServices.ComTypes.IStream inStream)
        {
            bool bReturn = false;
            object protectedOutStream = null;
            LastErr.Reset();

            try
            {
                PerformanceLog.LogMessage("Enter ProtectStreamWithTemplate");

                using (ContentStream ip = new ContentStream(inStream))
                {
                    ProtectedStreamResult ps;
                    // Same rule as the XRML version: a kept license wins over the current
                    // Permissions.
                    if (GetContentLicense(false) != null)
                    {
                        IrmStreamLicenseProtectorParam pp = new
                            IrmStreamLicenseProtectorParam(ProtectionIdentity,
                                                           ip, CONTENT_TYPE_PDF, m_ContentLicense);
                        ps = IrmSession.Protector.ProtectStream(pp);
                    }
                    else
                    {
                        // The policy is built from Permissions as edited through the Set/Remove
                        // calls below.
                        IEnterpriseXrMLPolicy entXrmlPolicy = IrmSession.Policies.CreateXrMLPolicyTemplate(
                                    ProtectionIdentity, Permissions);

                        IrmStreamPolicyProtectorParam pp = new
                            IrmStreamPolicyProtectorParam(ProtectionIdentity, ip,
                                                          CONTENT_TYPE_PDF, entXrmlPolicy);
                        ps = IrmSession.Protector.ProtectStream(pp);
                    }

                    // success
                    protectedOutStream = ps.ProtectedStream;
                    bReturn = true;
                }
            }
            catch (COMException cmEx)
            {
                string str = String.Format("ProtectFileWithTemplate fail:\nmessage={0}\nStackTrace={1}", cmEx.Message, cmEx.StackTrace);
                Constants.WriteException(str, cmEx);
                LastErr.ErrNo = (UInt32)cmEx.ErrorCode;
                LastErr.Message = cmEx.Message;
            }
            catch (Exception e)
            {
                string str = String.Format("ProtectFileWithTemplate Fail:\nmessage={0}\nStackTrace={1}", e.Message, e.StackTrace);
                Constants.WriteException(str, e);
                LastErr.ErrNo = 0xFFFFFFF4;
                LastErr.Message = e.Message;
            }
            finally
            {
                PerformanceLog.LogMessage("Exit ProtectStreamWithTemplate");
            }
            return new ErmOutput(bReturn, protectedOutStream, null, LastErr);
        }

        // Retrieve the list of policy templates current existed in the installation
        // directory
        // Input: none
        // Return: a list of policy templates
        public EnterpriseXrMLPolicy [] GetTemplatePolicyList()
        {
            List<EnterpriseXrMLPolicy> policyList = new List<EnterpriseXrMLPolicy>();
            try
            {
                // Every .xml file in the local policy folder is read as a template; any error ends
                // the scan and returns the templates read so far, possibly none.
                string currentDir = ProtectionManager.CurrentLocalPolicyPath;
                DirectoryInfo dir = new DirectoryInfo(currentDir);
                FileInfo[] xmlFiles = dir.GetFiles("*.xml");

                foreach (FileInfo aFile in xmlFiles)
                {
                    String fileName = Path.Combine(currentDir, aFile.Name);
                    EnterpriseXrMLPolicy curPolicy = new EnterpriseXrMLPolicy(fileName);

                    if (curPolicy != null)
                    {
                        policyList.Add(curPolicy);
                    }
                }
            }
            catch
            {}

            return policyList.ToArray();
        }

        private IEnterprisePolicyUser GetPolicyTemplateUser(string emailAddr)
        {
            IEnterprisePolicyUser user = null;
            try
            {
                // An address not in the list, or a list lookup that throws, gives null, and every
                // Has* check then returns false.
                user = Permissions.PolicyTemplateUsers[emailAddr];
            }
            catch
            { }
            return user;
        }

        // users create a policy template with Evviria.
        // This function indicates if the specified user have view permission
        // parameters
        // input: emailAddr - user's email address in the form of name@domain
        // return value:
        //      true - have view permission
        //      false - do not have view permission
        public bool HasView(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                // Owner grants every right, so each check accepts it besides the specific right.
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.VIEW))
                    return true;
            }
            return false;
        }

        // Indicate if the user has editing right on the document
        // return values:
        //      true - have edit right
        //      false - do not have edit right
        public bool HasEdit(String emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.EDIT))
                    return true;
            }
            return false;
        }

        // Indicate if the user has SaveAs right on the document
        // return values:
        //      true - have save
        //      false - do not have save
        public bool HasSaveAs(String emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.EXPORT))
                    return true;
            }

            return false;
        }

        // Indicate if the user has copy right on the document
        // PS: copy permission is only available in fixed format file
        // return values:
        //      true - have copy permission
        //      false - do not have copy permission
        public bool HasCopy(string emailAddr)
        {
            //check the content application specfic data
            bool hadAppSpecFullControl = this.HasApplicationSpecificPermission(Constants.KEY_MSODFLTUSER,
                (EnterpriseRightsEnum.EXTRACT).ToString());

            if (!hadAppSpecFullControl)
            {
                IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
                if (user != null)
                {
                    if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                        user.HasRights(EnterpriseRightsEnum.EXTRACT))
                        return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        // Indicate if the user has print right on the document
        // return values:
        //      true - have print
        //      false - do not have print
        public bool HasPrint(string emailAddr)
        {
            //check the content application specfic data
            bool hadAppSpecFullControl = this.HasApplicationSpecificPermission(Constants.KEY_MSODFLTUSER,
                (EnterpriseRightsEnum.PRINT).ToString());

            if (!hadAppSpecFullControl)
            {
                IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
                if (user != null)
                {
                    if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                        user.HasRights(EnterpriseRightsEnum.PRINT))
                        return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        // Indicate if the user has save on the document
        // return values:
        //      true - have save
        //      false - do not have save
        public bool HasSave(string emailAddr)
        {
            // Save follows the edit right, not the Save right checked by HasSaveAs.
            return this.HasEdit(emailAddr);
        }

        // Indicate if the user has programmatic access right on the document
        // return values:
        //      true - have programmatic access right
        //      false - do not have programmatic access right
        public bool HasAccessDocProgrammatically(string emailAddr)
        {
            //check the content application specfic data
            bool hadAppSpecFullControl = this.HasApplicationSpecificPermission(Constants.KEY_MSODFLTUSER,
                (EnterpriseRightsEnum.OBJMODEL).ToString());
            if (!hadAppSpecFullControl)
            {
                IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
                if (user != null)
                {
                    if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                        user.HasRights(EnterpriseRightsEnum.OBJMODEL))
                        return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        // Indicate if the user has "full control" of the document
        // return values:
        //      true - have "full control" right
        //      false - do not have "full control" right
        public bool HasFullControl(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER))
                    return true;
            }

            return false;
        }

        // Indicate if the user has viewrightsdata right on the document
        // return values:
        //      true - have viewrightsdata right
        //      false - do not have viewrightsdata right
        public bool HasViewRightsData(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.VIEWRIGHTSDATA))
                    return true;
            }

            return false;
        }

        // Indicate if the user has forward right on the document, only works in exchange
        // return values:
        //      true - have forward right
        //      false - do not have forward right
        public bool HasForward(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.FORWARD))
                    return true;
            }

            return false;
        }

        // Indicate if the user has reply right on the document, only works in exchange
        // return values:
        //      true - have reply right
        //      false - do not have reply right
        public bool HasReply(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.REPLY))
                    return true;
            }

            return false;
        }

        // Indicate if the user has reply all right on the document, only works in exchange
        // return values:
        //      true - have reply all right
        //      false - do not have reply all right
        public bool HasReplyAll(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                if (user.HasRights(EnterpriseRightsEnum.OWNER) ||
                    user.HasRights(EnterpriseRightsEnum.REPLYALL))
                    return true;
            }

            return false;
        }

        // Remove all the permissions for the specified user
        // return value: none
        public void RemoveUserPermissionAll(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                // Removes the user entry entirely, not only its rights.
                Permissions.PolicyTemplateUsers.Remove(user);
            }
        }

        // Remove a user's permission
        // parameters
        // input: emailAddr - user's email address in the form of name@domain
        //          permission - permission to be removed from a user
        // return: none
        public void RemoveUserPermission(string emailAddr, EnterpriseRightsEnum permission)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null && user.ContentRights != null)
            {
                try
                {
                    // A right the user does not hold, or a failing removal, is ignored.
                    user.ContentRights.RemoveRight(permission);
                }
                catch
                { }
            }
        }

        // Remove all the policies
        // input: none
        // return: none
        public void RemovePermissionsAll()
        {
            if (Permissions.PolicyTemplateUsers != null)
                Permissions.PolicyTemplateUsers.Clear();

            if (Permissions.ApplicationSpecificData != null)
            {
                Permissions.ApplicationSpecificData.Clear();
            }

            // The expiry is cleared as well, so a later protect call builds a policy with no
            // users, no application data and no end date.
            Permissions.ContentExpirationDate = EnterprisePolicyConstants.DateNotSet;
        }

        // Get the user's access level
        // input: emailAddr - user's email address in the form of name@domain
        // return: the user's access level in the form of string
        public string GetAccessLevel(string emailAddr)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            if (user != null)
            {
                return UserAccessLevel.GetAccessLevel(user);
            }

            return "";
        }
        // Set the user's access level as indicated
        // input: emailAddr - user's email address in the form of name@domain
        //           accessLevel - new access level
        // return: none
        public void SetUserAccessLevel(string emailAddr, string accessLevel)
        {
            IEnterprisePolicyUser user = GetPolicyTemplateUser(emailAddr);
            // An unknown address is added with ViewOnly first, so the access level is always
            // applied to a listed user.
            if (user == null)
            {
                IEnterpriseContentRights rights = new PermissionsPolicyUserRights(
                    new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW));
                user = new PermissionsPolicyUser(emailAddr, rights);
                Permissions.PolicyTemplateUsers.Add(user);
            }
            UserAccessLevel.SetAccessLevel(user, accessLevel);
        }

        //Get permission based on application specific data
        //input: key: Key name, MSODFLTUSER, value: EnterpriseRightsEnum.OBJMODEL.ToString() or EnterpriseRightsEnum.PRINT.ToString()
        //output: return true if both key and value exist in application specific data
        public bool HasApplicationSpecificPermission(string key, string value)
        {
            bool hasRights = false;
            try
            {
                string gmtRightsExp = Permissions.ApplicationSpecificData[key];
                if (gmtRightsExp != null && 0 < gmtRightsExp.Length)
                {
                    char[] delimiter = { ',' };
                    string[] items = gmtRightsExp.Split(delimiter);

                    foreach (string item in items)
                    {
                        // The match is exact and case-sensitive, and items are not trimmed, so
                        // "Copy, Print" matches "Copy" but not "Print".
                        if (item.Equals(value))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }
            return hasRights;
        }
    }
}
