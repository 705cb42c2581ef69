/*
 * Wraps the Authenticode signer certificate of a file and checks that file's signature through the
 * Windows trust verifier. A constructor loads the signer certificate from the file and keeps its
 * path. VerifySignature later builds the two nested WinTrust structures from that path, passes
 * them to WinVerifyTrust and casts the status it returns. GetProcessModuleCertificate runs the
 * constructor for each loaded module of the current process whose file name matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace Intel.Security.Erm.AuthentiCode
{
    /// <summary>
    /// The certificate of a file's Authenticode signer. Loading an unsigned file throws.
    /// </summary>
    public class AuthenticodeCertificate : X509Certificate2
    {
        // WINTRUST_ACTION_GENERIC_VERIFY_V2
        private static readonly Guid GenericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>The signer of the entry assembly.</summary>
        public AuthenticodeCertificate()
            : this(Assembly.GetEntryAssembly().Location)
        {
        }

        /// <summary>
        /// X509Certificate.CreateFromSignedFile reads the signer certificate embedded in the file
        /// and throws for a file with no Authenticode signature, so no instance is ever made for an
        /// unsigned file.
        /// </summary>
        public AuthenticodeCertificate(string fileName)
            : base(X509Certificate.CreateFromSignedFile(fileName))
        {
            // The path is kept because VerifySignature checks the file on disk again rather than
            // the certificate already loaded.
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Verifies the file's signature and its chain through WinVerifyTrust. Where that verifier
        /// is not available, the file is not trusted.
        /// </summary>
        public VerifySignatureResult VerifySignature()
        {
            WinTrustFileInfo fileInfo = new WinTrustFileInfo(FileName);
            // The file info is copied into unmanaged memory because WinTrustData carries it only
            // as a pointer.
            IntPtr fileInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            try
            {
                // The copy marshals FilePath as a separately allocated Unicode string, which
                // DestroyStructure releases before the block itself is freed.
                Marshal.StructureToPtr(fileInfo, fileInfoPtr, false);
                WinTrustData data = new WinTrustData(fileInfoPtr);
                // WinVerifyTrust returns zero when the signature and chain verify; any other
                // status is cast unchanged into the result.
                return (VerifySignatureResult)WinVerifyTrust(IntPtr.Zero, GenericVerifyV2, data);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Only a missing wintrust.dll or a missing entry point is turned into a result;
                // any other exception still propagates to the caller.
                return VerifySignatureResult.SubjectNotTrusted;
            }
            finally
            {
                Marshal.DestroyStructure(fileInfoPtr, typeof(WinTrustFileInfo));
                Marshal.FreeHGlobal(fileInfoPtr);
            }
        }

        /// <summary>The certificates of the process's loaded modules of that file name.</summary>
        public static AuthenticodeCertificateCollection GetProcessModuleCertificate(string moduleName)
        {
            AuthenticodeCertificateCollection certificates = new AuthenticodeCertificateCollection();
            // Modules are matched on file name alone, ordinally and ignoring case, so
            // "WINTRUST.DLL" matches C:\Windows\System32\wintrust.dll. Every match is added, and
            // an unsigned match throws from the constructor.
            foreach (ProcessModule module in Process.GetCurrentProcess().Modules)
            {
                if (string.Equals(Path.GetFileName(module.FileName), moduleName, StringComparison.OrdinalIgnoreCase))
                {
                    certificates.Add(new AuthenticodeCertificate(module.FileName));
                }
            }
            // With no match the collection is empty, not null.
            return certificates;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern uint WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WinTrustData pWVTData);

        /// <summary>
        /// Laid out field by field like the native WINTRUST_FILE_INFO, so the field order must not
        /// change; Unicode marshals the path as a wide string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WinTrustFileInfo
        {
            private uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
            private string FilePath;
            private IntPtr hFile = IntPtr.Zero;
            private IntPtr pgKnownSubject = IntPtr.Zero;

            public WinTrustFileInfo(string filePath)
            {
                FilePath = filePath;
            }
        }

        /// <summary>
        /// Mirrors WINTRUST_DATA in native field order; because it is a class, the call receives a
        /// pointer to a marshaled copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class WinTrustData
        {
            private uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustData));
            private IntPtr PolicyCallbackData = IntPtr.Zero;
            private IntPtr SIPClientData = IntPtr.Zero;
            private WinTrustDataUIChoice UIChoice = WinTrustDataUIChoice.None;
            private WinTrustDataRevocationChecks RevocationChecks = WinTrustDataRevocationChecks.WholeChain;
            private WinTrustDataChoice UnionChoice = WinTrustDataChoice.File;
            private IntPtr FileInfoPtr;
            private WinTrustDataStateAction StateAction = WinTrustDataStateAction.Ignore;
            private IntPtr StateData = IntPtr.Zero;
            private string URLReference = null;
            private WinTrustDataProvFlags ProvFlags = WinTrustDataProvFlags.RevocationCheckChainExcludeRoot;
            private WinTrustDataUIContext UIContext = WinTrustDataUIContext.Execute;

            public WinTrustData(IntPtr fileInfoPtr)
            {
                FileInfoPtr = fileInfoPtr;
            }
        }
    }

    /// <summary>
    /// Authenticode certificates, one per signed module.
    /// </summary>
    public class AuthenticodeCertificateCollection : List<AuthenticodeCertificate>
    {
    }
}
