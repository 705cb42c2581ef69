// Stand-in for the rights-management client's interop (ContentProtectionApiLib) and its server:
// the activated identities and the server's own key, kept in a folder under the user's local
// application data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace ContentProtectionApiLib
{
    internal static class StandInStore
    {
        /// <summary>The setting that names the activated user's e-mail address.</summary>
        public const string EmailSetting = "CONTENT_PROTECTION_STANDIN_EMAIL";
        /// <summary>The setting that names the stand-in server's address.</summary>
        public const string ServerSetting = "CONTENT_PROTECTION_STANDIN_SERVER";

        private static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ContentProtectionStandIn"); }
        }

        private static string IdentitiesFile
        {
            get { return Path.Combine(Folder, "identities.txt"); }
        }

        public static string ServerAddress
        {
            get { return (Environment.GetEnvironmentVariable(ServerSetting) ?? "https://localhost").TrimEnd('/'); }
        }

        public static List<ErmIdentity> Load()
        {
            List<ErmIdentity> identities = new List<ErmIdentity>();
            if (!File.Exists(IdentitiesFile))
            {
                return identities;
            }

            foreach (string line in File.ReadAllLines(IdentitiesFile))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 5)
                {
                    identities.Add(Create(fields[0], fields[1], Ticks(fields[2]), Ticks(fields[3]), Ticks(fields[4])));
                }
            }
            return identities;
        }

        public static void Save(List<ErmIdentity> identities)
        {
            Directory.CreateDirectory(Folder);
            List<string> lines = new List<string>();
            foreach (ErmIdentity identity in identities)
            {
                lines.Add(string.Join("\t", identity.EmailIdentity, identity.ServerName,
                    identity.IssuedDateTime.Ticks.ToString(CultureInfo.InvariantCulture),
                    identity.ValidFromDateTime.Ticks.ToString(CultureInfo.InvariantCulture),
                    identity.ValidUntilDateTime.Ticks.ToString(CultureInfo.InvariantCulture)));
            }
            File.WriteAllLines(IdentitiesFile, lines.ToArray());
        }

        public static ErmIdentity Activate()
        {
            string email = Environment.GetEnvironmentVariable(EmailSetting);
            if (string.IsNullOrEmpty(email))
            {
                email = string.Format("{0}@{1}", Environment.UserName, Environment.MachineName).ToLowerInvariant();
            }

            DateTime now = DateTime.UtcNow;
            return Create(email, new Uri(ServerAddress).Host, now, now.AddMinutes(-5), now.AddDays(365));
        }

        private static ErmIdentity Create(string email, string server, DateTime issued, DateTime from, DateTime until)
        {
            return new ErmIdentity
            {
                EmailIdentity = email,
                ServerName = server,
                IdentityProviderType = "Windows",
                ServiceUri = ServerAddress + "/_wmcs/certification",
                IntranetLicensingUri = ServerAddress + "/_wmcs/licensing",
                ExtranetLicensingUri = ServerAddress + "/_wmcs/licensing",
                IssuedDateTime = issued,
                ValidFromDateTime = from,
                ValidUntilDateTime = until
            };
        }

        private static DateTime Ticks(string value)
        {
            return new DateTime(long.Parse(value, CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        /// <summary>The stand-in server's key, with which each content key is wrapped; made on first use.</summary>
        public static byte[] ServerKey()
        {
            string path = Path.Combine(Folder, "server.key");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Folder);
                using (Aes aes = Aes.Create())
                {
                    File.WriteAllBytes(path, aes.Key);
                }
            }
            return File.ReadAllBytes(path);
        }
    }
}
