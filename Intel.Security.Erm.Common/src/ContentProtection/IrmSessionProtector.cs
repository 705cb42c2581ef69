/*
 * Wraps a native protection session to protect and unprotect files and streams. Each protect and
 * unprotect call first copies the parameter's identity onto the shared Session, so calls on one
 * instance run under whichever identity was set last. The file methods build a stream parameter
 * from the file parameter, hand it to the matching stream method, and return the result together
 * with the source file stream. License-based protection reuses a signed issuance license and its
 * use licenses, while policy-based protection applies an XrML template. Session must be set before
 * any call, or each call throws on the null reference.
 */
using System;
using System.Linq;
using ContentProtectionApiLib;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmSessionProtector
    {
        public IrmSessionProtector() { }
        public IrmSessionProtector(IrmSession session)
        {
            this.Session = session;
        }

        public IrmSession Session { get; set; }

        public bool IsFileProtected(IrmFileProtectorParam fileParam)
        {
            // The native call returns an integer flag, and any nonzero value counts as protected.
            return this.Session.NativeSession.IsFileProtected(fileParam.SourceFilePath) != 0;
        }

        public bool IsStreamProtected(IrmStreamProtectorParam streamParam)
        {
            return this.Session.NativeSession.IsStreamProtected(streamParam.ContentStream, streamParam.ContentType) != 0;
        }

        /// <summary>
        /// Will return a list of supported content formats from the IRM Session
        /// </summary>
        public IrmSupportedContentFormats SupportedContentFormats
        {
            get
            {
                // The native list is one comma-separated string, split as is with no trimming.
                // ".docx,.xlsx" yields two entries, and an empty string yields one empty entry.
                string exts = Session.NativeSession.GetSupportedExtensions();
                return new IrmSupportedContentFormats(exts.Split(','));
            }
        }

        public ProtectedFileStreamResult ProtectFile(IrmFileLicenseProtectorParam protectionParam)
        {
            // The stream parameter is built from the file parameter. Its ContentStream is later
            // cast back for the result, so it must implement IContentFileStream or the cast
            // throws.
            IrmStreamLicenseProtectorParam streamParam = new IrmStreamLicenseProtectorParam(protectionParam);
            ProtectedStreamResult result = this.ProtectStream(streamParam);
            return new ProtectedFileStreamResult(result, (IContentFileStream)(object)streamParam.ContentStream);
        }

        public ProtectedFileStreamResult ProtectFile(IrmFilePolicyProtectorParam protectionParam)
        {
            IrmStreamPolicyProtectorParam streamParam = new IrmStreamPolicyProtectorParam(protectionParam);
            ProtectedStreamResult result;
            try
            {
                result = this.ProtectStream(streamParam);
            }
            catch
            {
                // The source file is released when protection fails.
                streamParam.ContentStream.Close();
                // A bare throw rethrows the original exception with its stack trace after the
                // source stream is closed.
                throw;
            }
            return new ProtectedFileStreamResult(result, (IContentFileStream)(object)streamParam.ContentStream);
        }

        public ProtectedStreamResult ProtectStream(IrmStreamLicenseProtectorParam protectionParam)
        {
            // The identity goes onto the shared session before the native call, which is why every
            // entry point repeats this step.
            this.Session.Identity = protectionParam.Identity;

            object outputStream = null;

            this.Session.NativeSession.ProtectStreamWithLicense(
                protectionParam.ContentStream,
                out outputStream,
                protectionParam.ContentType,
                protectionParam.License.SignedIssuanceLicense,
                protectionParam.License.UseLicenses);

            // The native call returns the protected output as an untyped object, which is cast to
            // a COM IStream and wrapped.
            return new ProtectedStreamResult(new ContentStream((System.Runtime.InteropServices.ComTypes.IStream)outputStream));
        }

        public ProtectedStreamResult ProtectStream(IrmStreamPolicyProtectorParam protectionParam)
        {
            this.Session.Identity = protectionParam.Identity;

            object outputStream = null;

            // Unlike the license path, the output here is protected from the policy's XrML instead
            // of from an existing license.
            this.Session.NativeSession.ProtectStreamWithXrMLTemplate(
                protectionParam.ContentStream,
                out outputStream,
                protectionParam.Policy.XrML,
                protectionParam.ContentType);

            return new ProtectedStreamResult(new ContentStream((System.Runtime.InteropServices.ComTypes.IStream)outputStream));
        }

        public UnprotectedFileStreamResult UnprotectFile(IrmFileProtectorParam param)
        {
            this.Session.Identity = param.Identity;

            // The file stream is not closed here unless unprotection fails; it goes to the result
            // together with the unprotected output.
            ContentFileStream fileStream = new ContentFileStream(param.SourceFilePath);

            UnprotectedStreamResult result;
            try
            {
                // The content type comes from the opened file stream, not from the parameter.
                result = this.UnprotectStream(
                    new IrmStreamProtectorParam(param.Identity, fileStream, fileStream.ContentType));
            }
            catch
            {
                fileStream.Close();
                throw;
            }

            return new UnprotectedFileStreamResult(result, fileStream);
        }

        public UnprotectedStreamResult UnprotectStream(IrmStreamProtectorParam param)
        {
            this.Session.Identity = param.Identity;

            object outputStream = null;
            PolicyTemplateUsers templateUsers = null;
            PolicyInformation policyInfo = null;
            string xrML = null;
            UseLicenses useLicenses = null;

            // Besides the plain content, the native call returns the template users, the policy
            // details, the XrML and the use licenses. The XrML becomes the license's
            // SignedIssuanceLicense, which is the same shape the license-based ProtectStream
            // consumes.
            this.Session.NativeSession.UnProtectStreamEx(
                param.ContentStream,
                out outputStream,
                param.ContentType,
                out templateUsers,
                out policyInfo,
                out xrML,
                out useLicenses);

            return new UnprotectedStreamResult(
                (System.Runtime.InteropServices.ComTypes.IStream)outputStream,
                new IrmPolicyUsers(templateUsers),
                new IrmPolicyInformation(policyInfo),
                new IrmContentLicense(xrML, useLicenses),
                this.Session.Identity);
        }

        public void RegisterContent(int register)
        {
            // The integer is passed to the native session without any check.
            this.Session.NativeSession.RegisterContent(register);
        }
    }
}
