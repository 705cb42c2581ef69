using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Intel.Security.Erm.Common.ContentProtection;


namespace Intel.Security.Erm.AuthentiCode
{
    /// <summary>
    /// Error codes returned by WinVerifyTrust
    /// </summary>
    public enum VerifySignatureResult : uint
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 0x00000000,
       
        /// <summary>
        /// The trust provider is not specified in the trust provider catalog
        /// </summary>
        ProviderUnknown = 0x800B0001,

        /// <summary>
        /// The trust provider does not support the specified action.
        /// </summary>
        ActionUnknown = 0x800B0002,
        
        /// <summary>
        /// The trust provider does not support the form specified for the subject.
        /// </summary>
        SubjectFormUnknown = 0x800B0003,

        /// <summary>
        /// The subject failed the specified verification action.
        /// </summary>
        SubjectNotTrusted = 0x800B0004
    }

    /// <summary>
    /// Type of subject information in pWVTData
    /// </summary>
    public enum WinTrustDataChoice : uint
    {
        File = 1,
        Catalog,
        Blob,
        Signer,
        Certificate
    }

    /// <summary>
    /// Action to be taken in dwStateAction
    /// </summary>
    public enum WinTrustDataStateAction : uint
    {
        Ignore = 0x00000000,
        Verify = 0x00000001,
        Close = 0x00000002,
        AutoCache = 0x00000003,
        AutoCacheFlush = 0x00000004
    }

    /// <summary>
    /// Type of user interface to display during trust verification
    /// </summary>
    public enum WinTrustDataUIChoice : uint
    {
        All = 1,
        None = 2,
        NoBad = 3,
        NoGood = 4
    }
    
    /// <summary>
    /// Type of revocation check to perform
    /// </summary>
    public enum WinTrustDataRevocationChecks : uint
    {
        None = 0x00000000,
        WholeChain = 0x00000001
    }

    /// <summary>
    /// Combination of flags to customize handling of trust data
    /// </summary>
    [Flags]
    public enum WinTrustDataProvFlags : uint
    {
        /// <summary>
        /// Use IE4 trust verification - obsolete
        /// </summary>
        UseIe4TrustFlag = 0x00000001,
        
        /// <summary>
        /// Do not use IE4 trust verification - obsolete
        /// </summary>
        NoIe4ChainFlag = 0x00000002,
        
        /// <summary>
        /// Do not verify the policy usage
        /// </summary>
        NoPolicyUsageFlag = 0x00000004,
        
        /// <summary>
        /// Do not check for certificate revocation
        /// </summary>
        RevocationCheckNone = 0x00000010,
        
        /// <summary>
        /// Check end certificate only for revocation
        /// </summary>
        RevocationCheckEndCert = 0x00000020,
        
        /// <summary>
        /// Check chain certificates for revocation
        /// </summary>
        RevocationCheckChain = 0x00000040,
        
        /// <summary>
        /// Check chain certificates other than the root certificate for revocation
        /// </summary>
        RevocationCheckChainExcludeRoot = 0x00000080,
        
        /// <summary>
        /// Use Safer
        /// </summary>
        SaferFlag = 0x00000100,
        
        /// <summary>
        /// Do not verify individual trust certificates after the initial verification
        /// </summary>
        HashOnlyFlag = 0x00000200,
        
        /// <summary>
        /// Do not check the http://www.microsoft.com/truststatus.cab file on the Microsoft website by default
        /// </summary>
        UseDefaultOsverCheck = 0x00000400,
        
        LifetimeSigningFlag = 0x00000800,
        CacheOnlyUrlRetrieval = 0x00001000
    }

    /// <summary>
    /// Type of user interface context to display during trust verification
    /// </summary>
    public enum WinTrustDataUIContext : uint
    {
        Execute = 0,
        Install = 1
    }
    
    public class AuthentiCode
    {
        /// <summary>
        /// Subject Key Identifier of the executable's certificate. Null means the executable has
        /// not yet passed verification. It is set only after the identifier lookup and the
        /// signature check both succeed.
        /// </summary>
        private static string m_ExeSubjectIdentifier = null;

        /// <summary>
        /// Builds the manager first, then verifies. Building it is what loads the interop and
        /// native libraries, so they are only in the process module list, and checkable, once it
        /// exists.
        /// </summary>
        public static ProtectionManager GetProtectionManager()
        {
            ProtectionManager protectionMgr = new ProtectionManager();

            // Each call re-verifies the executable, which resets the cached identifier to the
            // current certificate before modules are compared against it.
            VerifyCurrentExecutable();
            VerifyProtectionManager();

            return (protectionMgr);
        }

        /// <summary>
        /// Same order as GetProtectionManager: the session is created first so that the libraries
        /// it loads can be checked.
        /// </summary>
        public static IrmSession CreateIrmSession()
        {
            IrmSession session = new IrmSession();

            VerifyCurrentExecutable();
            VerifyProtectionManager();

            return (session);
        }

        /// <summary>
        /// Verify the trust of any binaries we are referencing
        /// The binaries we must verify here are the ones loaded
        /// because we are referencing Interop dlls in the GetProtectionManager
        /// or CreateIrmSession and Interop dlls have referenced the native code that is signed
        /// Only use this routine if the binary executable will not use authentication when
        /// launching a document. Authentication is done in a call to VerifyTrust that does not
        /// look at the SubjectKeyIdentifiers
        /// </summary>
        public static void VerifyTrust()
        {
            Stream trustedManifestStream = null;
            StreamReader trustedReader = null;

            // Module checks compare against this identifier, so the executable must be verified
            // first.
            if (m_ExeSubjectIdentifier == null)
            {
                VerifyCurrentExecutable();
            }

            Assembly e = Assembly.GetEntryAssembly();

            string[] resNames = e.GetManifestResourceNames();

            // We have to find the resource because .NET embedded resource names are auto generated as:
            // Namespace.Folders.ResourceName
            string trustedModuleResource = resNames.SingleOrDefault(s => s.EndsWith("TrustedModules.txt"));
            // Without an embedded list there is nothing extra to verify, and the method returns
            // without checking any module.
            if (trustedModuleResource == null)
            {
                return;
            }

            try 
            {
                trustedManifestStream = e.GetManifestResourceStream(trustedModuleResource);
                trustedReader = new StreamReader(trustedManifestStream);

                // Each line is taken as one module file name. Any module on the list that fails a
                // check throws TrustViolationException and stops the loop.
                while (!trustedReader.EndOfStream)
                {
                    string line = trustedReader.ReadLine();

                    IsModuleTrusted(line, m_ExeSubjectIdentifier);
                }
            }
            finally
            { 
                if (trustedReader != null)
                {
                    trustedReader.Close();
                }
                if (trustedManifestStream != null)
                {
                    trustedManifestStream.Close();
                }
            }

        } // VerifyTrust

        /// <summary>
        /// Throws TrustViolationException if the entry executable's certificate cannot be loaded,
        /// has no Subject Key Identifier, or fails signature verification.
        /// </summary>
        private static void VerifyCurrentExecutable()
        {
            AuthenticodeCertificate certificate = null;

            try 
            {
                certificate = new AuthenticodeCertificate();
            }
            catch (Exception)
            {
                // Any failure while loading the certificate, including an unsigned executable, is
                // reported as a trust violation rather than passed on.
                throw new TrustViolationException(String.Format("The Authenticode Certificate for {0} could not be loaded", 
                    Assembly.GetEntryAssembly().Location)); 
            }
            
            // verify Subject Key Identifier
            X509ExtensionCollection certExtensions = certificate.Extensions;
            X509Extension subjectKeyIdExtension = null;
            if (certExtensions != null)
            {                
                foreach (X509Extension extension in certExtensions)
                {
                    // lookup extension for Subject Key Identifier (id-ce-subjectKeyIdentifier : 2.5.29.14)
                    if (extension.Oid.Value.Equals("2.5.29.14"))
                    {
                        subjectKeyIdExtension = extension;
                        break;
                    }
                }
            }
            // A certificate with no extensions is treated the same as one that lacks the
            // identifier.
            if ((certExtensions == null) || (subjectKeyIdExtension == null))
            {
                throw new TrustViolationException(String.Format("The Authenticode Certificate for {0} does not contain a Subject Key Identifier",
                    Assembly.GetEntryAssembly().Location));
            }   
            
            // verify signature
            if (certificate.VerifySignature() != VerifySignatureResult.Success)
            {
                throw new TrustViolationException(String.Format("The Trust Verification for the Authenticode Certificate for {0} failed.",
                    Assembly.GetEntryAssembly().Location));
            }

            m_ExeSubjectIdentifier = ((X509SubjectKeyIdentifierExtension)subjectKeyIdExtension).SubjectKeyIdentifier;
        }

        /// <summary>
        /// Verify that the Process has been loaded with the ProtectionManager
        /// </summary>
        private static void VerifyProtectionManager()
        {
            if (m_ExeSubjectIdentifier == null)
            {
                VerifyCurrentExecutable();
            }
            
            // Each call throws TrustViolationException if that module is loaded but fails a check.
            // A module that is not loaded does not throw; it yields false.
            bool intelSecurityErmCommonDllTrusted = IsModuleTrusted("Intel.Security.Erm.Common.dll", m_ExeSubjectIdentifier);
            bool interopLibTrusted = IsModuleTrusted("Interop.ContentProtectionApiLib.dll", m_ExeSubjectIdentifier);
            bool contentProtectionApiTrusted = IsModuleTrusted("ContentProtectionAPI.dll", m_ExeSubjectIdentifier);
        }

        /// <summary>
        /// Returns false if the module is not loaded in the process. Returns true only when exactly
        /// one loaded module has that name and its certificate carries a Subject Key Identifier,
        /// verifies, and matches the executable's identifier. Every other outcome throws
        /// TrustViolationException.
        /// </summary>
        private static bool IsModuleTrusted(string moduleName, string exeSubjectIdentifier)
        {
            AuthenticodeCertificateCollection certificates = null;
            try
            {
                certificates = AuthenticodeCertificate.GetProcessModuleCertificate(moduleName);
            }
            catch (Exception)
            {
                throw new TrustViolationException(String.Format("The Authenticode Certificate for {0} could not be loaded",
                    moduleName));
            }

            if (certificates.Count == 0)
            {
                return false;
            }

            // Two or more loaded modules with the same name cannot be told apart, so this is
            // treated as a violation.
            if (certificates.Count != 1)
            {
                throw new TrustViolationException(String.Format("The Authenticode Certificate for {0} could not be loaded or duplicate modules detected.",
                    moduleName));
            }

            // verify Subject Key Identifier
            X509ExtensionCollection certExtensions = certificates[0].Extensions;
            X509Extension subjectKeyIdExtension = null;
            if (certExtensions != null)
            {
                foreach (X509Extension extension in certExtensions)
                {
                    // lookup extension for Subject Key Identifier (id-ce-subjectKeyIdentifier : 2.5.29.14)
                    if (extension.Oid.Value.Equals("2.5.29.14"))
                    {
                        subjectKeyIdExtension = extension;
                        break;
                    }
                }
            }
            if ((certExtensions == null) || (subjectKeyIdExtension == null))
            {
                throw new TrustViolationException(String.Format("The Authenticode Certificate for {0} does not contain a Subject Key Identifier",
                    moduleName));
            }

            // verify signature
            if (certificates[0].VerifySignature() != VerifySignatureResult.Success)
            {
                throw new TrustViolationException(String.Format("The Trust Verification for the Authenticode Certificate for {0} failed.",
                    moduleName));
            }

            // verify subject key identifiers exact match
            if (!exeSubjectIdentifier.Equals(((X509SubjectKeyIdentifierExtension)subjectKeyIdExtension).SubjectKeyIdentifier,
                StringComparison.CurrentCultureIgnoreCase))
            {
                throw new TrustViolationException(String.Format("The {0} Authenticode certificate was verified successfully but is does not match the certificate for the trusted executable.",
                    moduleName));
            }

            return (true);
        }
    } // AuthentiCode
} // Intel.Security.Erm.AuthentiCode
