// Stand-in for the rights-management client's interop (ContentProtectionApiLib) and its server.
// It protects content for real: a container holding the policy and the content encrypted (AES)
// with a fresh key, that key wrapped with the stand-in server's own key. Identities are activated
// into a local store; nothing contacts a server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Text;

namespace ContentProtectionApiLib
{
    public class IrmWrapperClass
    {
        private const int E_ALREADY_PROTECTED = unchecked((int)0x80041806);
        private const int E_NOT_PROTECTED = unchecked((int)0x80041809);
        private const int E_ACTIVATION = unchecked((int)0x80041810);
        private const int E_EMPTY = unchecked((int)0x80041814);
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("%CPSTANDIN-1\n");

        private ErmIdentity _identity;
        private string _manifest;
        private int _registeredContent;

        /// <summary>
        /// Only the manifest file name is kept from the parameters, and nothing else in this class
        /// reads it.
        /// </summary>
        public void Initialize(InitParams initParams)
        {
            _manifest = initParams.manifestFileName;
        }

        /// <summary>
        /// Both addresses are fixed paths under StandInStore.ServerAddress, and activation and
        /// certification share one of them.
        /// </summary>
        public string GetRmsServiceLocation(SERVICE_TYPE serviceType)
        {
            switch (serviceType)
            {
                case SERVICE_TYPE.SERVICE_TYPE_ACTIVATION:
                case SERVICE_TYPE.SERVICE_TYPE_CERTIFICATION:
                    return StandInStore.ServerAddress + "/_wmcs/certification";
                default:
                    return StandInStore.ServerAddress + "/_wmcs/licensing";
            }
        }

        public void SetErmIdentity(ErmIdentity identity)
        {
            _identity = identity;
        }

        public ErmIdentities GetAllIdentities()
        {
            return new ErmIdentities(StandInStore.Load());
        }

        /// <summary>
        /// Only IO, access and URI-format errors become a COMException with E_ACTIVATION; any other
        /// exception passes through unchanged.
        /// </summary>
        public void ActivateUser()
        {
            try
            {
                // Activating an account again renews it.
                List<ErmIdentity> identities = StandInStore.Load();
                ErmIdentity activated = StandInStore.Activate();
                identities.RemoveAll(i => string.Equals(i.EmailIdentity, activated.EmailIdentity, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(i.ServerName, activated.ServerName, StringComparison.OrdinalIgnoreCase));
                identities.Add(activated);
                StandInStore.Save(identities);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is UriFormatException)
            {
                throw new COMException("Failed to activate the user", E_ACTIVATION);
            }
        }

        /// <summary>
        /// An identity matches on email and server name, ignoring case, and on the exact issue
        /// time.
        /// </summary>
        public void RemoveIdentity(ErmIdentity identity)
        {
            List<ErmIdentity> identities = StandInStore.Load();
            identities.RemoveAll(i => Same(i, identity));
            StandInStore.Save(identities);
        }

        /// <summary>
        /// The file name is ignored: the identities come from the local store, and one is activated
        /// first only when the store is empty and createIfAbsent is nonzero.
        /// </summary>
        public ErmIdentities GetIdentitiesByFile(string fileName, int createIfAbsent)
        {
            return GetIdentities(createIfAbsent);
        }

        /// <summary>
        /// The stream and content type are ignored, as in GetIdentitiesByFile.
        /// </summary>
        public ErmIdentities GetIdentitiesByStream(IStream stream, string contentType, int createIfAbsent)
        {
            return GetIdentities(createIfAbsent);
        }

        public int IsFileProtected(string fileName)
        {
            return IsContainer(File.ReadAllBytes(fileName)) ? 1 : 0;
        }

        public int IsStreamProtected(IStream stream, string contentType)
        {
            return IsContainer(MemoryComStream.ReadAll(stream)) ? 1 : 0;
        }

        /// <summary>
        /// This list is fixed and does not depend on the manifest or on the activated identities.
        /// </summary>
        public string GetSupportedExtensions()
        {
            return "pdf,xps,txt";
        }

        public PolicyTemplate CreatePolicyTemplate()
        {
            return new PolicyTemplate();
        }

        /// <summary>
        /// The flag is only stored; nothing in this class reads it.
        /// </summary>
        public void RegisterContent(int register)
        {
            _registeredContent = register;
        }

        /// <summary>
        /// contentType and useLicenses are ignored, and the license's owners are kept as they are,
        /// so the caller is not added as OWNER.
        /// </summary>
        public void ProtectStreamWithLicense(IStream inStream, out object outStream, string contentType, string signedIssuanceLicense, UseLicenses useLicenses)
        {
            outStream = new MemoryComStream(Protect(MemoryComStream.ReadAll(inStream), PolicyTemplate.FromXrml(signedIssuanceLicense), false));
        }

        public void ProtectStreamWithXrMLTemplate(IStream inStream, out object outStream, string xrml, string contentType)
        {
            outStream = new MemoryComStream(Protect(MemoryComStream.ReadAll(inStream), PolicyTemplate.FromXrml(xrml), true));
        }

        public void ProtectStreamWithTemplate(IStream inStream, out object outStream, PolicyTemplate template, string contentType)
        {
            outStream = new MemoryComStream(Protect(MemoryComStream.ReadAll(inStream), template, true));
        }

        public void ProtectFileWithXrMLTemplate(string sourceFile, string destFile, string xrml)
        {
            File.WriteAllBytes(destFile, Protect(File.ReadAllBytes(sourceFile), PolicyTemplate.FromXrml(xrml), true));
        }

        public void ProtectFileWithTemplate(string sourceFile, string destFile, PolicyTemplate template)
        {
            File.WriteAllBytes(destFile, Protect(File.ReadAllBytes(sourceFile), template, true));
        }

        public void ProtectFileWithLicense(string sourceFile, string destFile, string signedIssuanceLicense, UseLicenses useLicenses)
        {
            File.WriteAllBytes(destFile, Protect(File.ReadAllBytes(sourceFile), PolicyTemplate.FromXrml(signedIssuanceLicense), false));
        }

        /// <summary>
        /// Decrypts the content for the current identity. The policy information always comes back;
        /// the policy users only when the identity holds a right, through its own entry or the entry
        /// for ANYONE; the clear stream only when one of those rights has not expired.
        /// </summary>
        public void UnProtectStreamEx(IStream inStream, out object clearStream, string contentType, out PolicyTemplateUsers users,
            out PolicyInformation policyInformation, out string license, out UseLicenses useLicenses)
        {
            byte[] container = MemoryComStream.ReadAll(inStream);
            if (container.Length == 0)
            {
                throw new COMException("Invalid or empty (zero byte) file", E_EMPTY);
            }
            if (!IsContainer(container))
            {
                throw new COMException("File is not protected", E_NOT_PROTECTED);
            }

            BinaryReader reader = new BinaryReader(new MemoryStream(container, Marker.Length, container.Length - Marker.Length));
            license = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            byte[] wrappedKey = reader.ReadBytes(reader.ReadInt32());
            byte[] encrypted = reader.ReadBytes(container.Length);

            PolicyTemplate policy = PolicyTemplate.FromXrml(license);
            policyInformation = new PolicyInformation(policy);
            // The use licenses always come back empty, and the content type is ignored.
            useLicenses = new UseLicenses();
            users = new PolicyTemplateUsers();
            clearStream = null;

            string caller = CurrentIdentity().EmailIdentity;
            PolicyTemplateUser own = policy.PolicyTemplateUsers.Find(u => string.Equals(u.UserId, caller, StringComparison.OrdinalIgnoreCase));
            PolicyTemplateUser anyone = policy.PolicyTemplateUsers.Find(u => string.Equals(u.UserId, "ANYONE", StringComparison.OrdinalIgnoreCase));
            if (anyone != null && own != anyone)
            {
                // Rights granted to ANYONE are the caller's too, under the caller's own entry.
                if (own == null)
                {
                    own = policy.PolicyTemplateUsers.AddPolicyTemplateUser();
                    own.UserId = caller;
                    own.UserIdType = "Internet-Email";
                }
                own.Rights.AddRange(anyone.Rights);
            }
            if (own == null)
            {
                return;
            }

            users = policy.PolicyTemplateUsers;
            if (own.Rights.Exists(r => r.Expired == 0))
            {
                clearStream = new MemoryComStream(Crypt(Crypt(StandInStore.ServerKey(), wrappedKey, false), encrypted, false));
            }
        }

        /// <summary>
        /// Writes the container. A new policy records the protecting identity as OWNER; a license
        /// keeps the owners it already names.
        /// </summary>
        private byte[] Protect(byte[] content, PolicyTemplate policy, bool recordOwner)
        {
            if (IsContainer(content))
            {
                throw new COMException("File is already protected", E_ALREADY_PROTECTED);
            }

            if (recordOwner)
            {
                string owner = CurrentIdentity().EmailIdentity;
                PolicyTemplateUser user = policy.PolicyTemplateUsers.Find(u => string.Equals(u.UserId, owner, StringComparison.OrdinalIgnoreCase));
                if (user == null)
                {
                    user = policy.PolicyTemplateUsers.AddPolicyTemplateUser();
                    user.UserId = owner;
                    user.UserIdType = "Internet-Email";
                }
                if (!user.Rights.Exists(r => r.RightName == "OWNER"))
                {
                    ContentRight right = user.Rights.AddContentRight();
                    right.RightName = "OWNER";
                }
            }

            byte[] contentKey;
            using (Aes aes = Aes.Create())
            {
                contentKey = aes.Key;
            }
            byte[] header = Encoding.UTF8.GetBytes(policy.GetXrmlTemplate());
            byte[] wrappedKey = Crypt(StandInStore.ServerKey(), contentKey, true);

            MemoryStream output = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write(Marker);
            writer.Write(header.Length);
            writer.Write(header);
            writer.Write(wrappedKey.Length);
            writer.Write(wrappedKey);
            writer.Write(Crypt(contentKey, content, true));
            writer.Flush();
            return output.ToArray();
        }

        /// <summary>AES-CBC; the IV leads the encrypted bytes.</summary>
        private static byte[] Crypt(byte[] key, byte[] data, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                if (encrypt)
                {
                    using (ICryptoTransform transform = aes.CreateEncryptor())
                    {
                        byte[] encrypted = transform.TransformFinalBlock(data, 0, data.Length);
                        byte[] result = new byte[aes.IV.Length + encrypted.Length];
                        aes.IV.CopyTo(result, 0);
                        encrypted.CopyTo(result, aes.IV.Length);
                        return result;
                    }
                }

                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform transform = aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }

        private static bool IsContainer(byte[] content)
        {
            if (content.Length < Marker.Length)
            {
                return false;
            }
            for (int i = 0; i < Marker.Length; i++)
            {
                if (content[i] != Marker[i]) return false;
            }
            return true;
        }

        private ErmIdentities GetIdentities(int createIfAbsent)
        {
            if (StandInStore.Load().Count == 0 && createIfAbsent != 0)
            {
                ActivateUser();
            }
            return GetAllIdentities();
        }

        /// <summary>The identity set on the session, else the first activated one, activating when there is none.</summary>
        private ErmIdentity CurrentIdentity()
        {
            if (_identity == null)
            {
                foreach (ErmIdentity identity in GetIdentities(1))
                {
                    _identity = identity;
                    break;
                }
            }
            return _identity;
        }

        private static bool Same(ErmIdentity a, ErmIdentity b)
        {
            return string.Equals(a.EmailIdentity, b.EmailIdentity, StringComparison.OrdinalIgnoreCase)
                && string.Equals(a.ServerName, b.ServerName, StringComparison.OrdinalIgnoreCase)
                && a.IssuedDateTime == b.IssuedDateTime;
        }
    }
}
