/*
 * Wraps a directory entry found in the forest's global catalog and collects email addresses for it
 * and for the groups it belongs to. Create resolves a Windows identity to a user or contact entry;
 * the constructor loads tokenGroups and proxyAddresses, which the group and address lookups read.
 * Group membership comes from the entry's token group SIDs, searched as one OR filter, and each
 * group's mail and SMTP proxy addresses are gathered the same way as the entry's. Results are
 * cached per object until Close.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.Security.Principal;
using System.Text;

namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class DirectoryObject : ActiveDirectoryObject
    {
        /// <summary>
        /// Lazily filled caches behind EntryEmailIdentities and GroupEmailIdentities; null means
        /// not yet computed, and Close resets both.
        /// </summary>
        protected EmailIdentities m_entryEmailIdentities;
        protected EmailIdentities m_groupEmailIdentities;

        public DirectoryObject(DirectoryEntry entry)
            : base(entry)
        {
            // tokenGroups is a computed attribute the directory returns only when asked for
            // explicitly, so it is loaded here for GetEntryGroupMembership.
            entry.RefreshCache(new string[] { "tokenGroups", "proxyAddresses" });
        }

        #region CreateObject Methods

        /// <summary>
        /// Looks up the account of the current Windows user.
        /// </summary>
        public static DirectoryObject Create()
        {
            return DirectoryObject.Create(WindowsIdentity.GetCurrent());
        }

        public static DirectoryObject Create(IIdentity identity)
        {
            string[] nameHalfs = identity.Name.Split('\\');
            DirectorySearcher ds = Domain.GetComputerDomain().Forest.FindGlobalCatalog().GetDirectorySearcher();
            try
            {
                // Matches user or contact objects only, with the account name escaped so filter
                // characters in it are taken literally.
                ds.Filter = string.Format(CultureInfo.InvariantCulture, "(&(sAMAccountName={0})(|(objectClass=user)(objectClass=contact)))",
                    EscapeFilterValue(nameHalfs[1]));

                SearchResult result = ds.FindOne();
                if (result != null)
                {
                    return new DirectoryObject(result.GetDirectoryEntry());
                }
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                }
            }

            // No match gives null; the searcher is disposed in either case.
            return null;
        }
        #endregion

        /// <summary>
        /// Escapes LDAP filter special characters as a backslash and two hex digits, e.g. a*(b)
        /// becomes a\2a\28b\29; other characters, and null or empty input, pass through unchanged.
        /// </summary>
        protected static string EscapeFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\5c"); break;
                    case '*': sb.Append(@"\2a"); break;
                    case '(': sb.Append(@"\28"); break;
                    case ')': sb.Append(@"\29"); break;
                    case '\0': sb.Append(@"\00"); break;
                    default: sb.Append(c); break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Clears both caches so later reads query the directory again, then closes the underlying
        /// entry.
        /// </summary>
        public void Close()
        {
            m_groupEmailIdentities = null;
            m_entryEmailIdentities = null;
            this.Entry.Close();
        }

        public string Email
        {
            get
            {
                // Null when the entry has no mail value.
                return this.Entry.Properties["mail"].Value as string;
            }
        }

        #region Enumerate Email Identities

        /// <summary>
        /// A new collection of the entry's identities followed by the group identities; the
        /// cached entry collection is left as it is.
        /// </summary>
        public EmailIdentities EntryAndGroupEmailIdentities
        {
            get
            {
                EmailIdentities ids = new EmailIdentities();
                ids.AddIdentities(EntryEmailIdentities);
                ids.AddIdentities(GroupEmailIdentities);
                return ids;
            }
        }

        public EmailIdentities EntryEmailIdentities
        {
            get
            {
                // Computed on first read and reused until Close.
                if (m_entryEmailIdentities == null)
                {
                    m_entryEmailIdentities = GetEntryEmailIdentities(Entry);
                }
                return m_entryEmailIdentities;
            }
        }

        public EmailIdentities GroupEmailIdentities
        {
            get
            {
                if (m_groupEmailIdentities == null)
                {
                    m_groupEmailIdentities = GetGroupEmailIdentities(Entry);
                }
                return m_groupEmailIdentities;
            }
        }

        /// <summary>
        /// Concatenates the addresses of every group returned by GetEntryGroupMembership; empty
        /// when the entry has no token groups.
        /// </summary>
        public static EmailIdentities GetGroupEmailIdentities(DirectoryEntry entry)
        {
            EmailIdentities ids = new EmailIdentities();
            DirectoryEntryCollection groupMembers = GetEntryGroupMembership(entry);
            foreach (DirectoryEntry groupEntry in groupMembers)
            {
                ids.AddIdentities(GetEntryEmailIdentities(groupEntry));
            }

            return ids;
        }
        #endregion

        #region Get Members Methods
        /// <summary>
        /// Turns each tokenGroups SID into an objectSid clause and ORs them into one global catalog
        /// query, e.g. two SIDs give (|(objectSid=S-1-...)(objectSid=S-1-...)); no SIDs means no
        /// search and an empty collection.
        /// </summary>
        public static DirectoryEntryCollection GetEntryGroupMembership(DirectoryEntry entry)
        {
            DirectoryEntryCollection entries = new DirectoryEntryCollection();

            StringBuilder sb = new StringBuilder();

            foreach (byte[] groupSIDData in entry.Properties["tokenGroups"])
            {
                // tokenGroups holds binary SIDs; their string form is what the filter compares.
                SecurityIdentifier groupSid = new SecurityIdentifier(groupSIDData, 0);
                sb.AppendFormat("(objectSid={0})", groupSid.Value);
            }

            if (sb.Length > 0)
            {
                string groupMembershipFilter = string.Format(CultureInfo.InvariantCulture, "(|{0})", sb.ToString());

                using (DirectorySearcher ds = Domain.GetComputerDomain().Forest.FindGlobalCatalog().GetDirectorySearcher())
                {
                    ds.Filter = groupMembershipFilter;
                    // Only the attributes read by GetEntryEmailIdentities are loaded.
                    ds.PropertiesToLoad.AddRange(new string[] { "mail", "proxyAddresses" });
                    SearchResultCollection groups = ds.FindAll();
                    foreach (SearchResult group in groups)
                    {
                        DirectoryEntry groupEntry = group.GetDirectoryEntry();
                        entries.Add(groupEntry);
                    }
                    // The result collection holds unmanaged resources, so it is disposed once the
                    // entries have been taken from it.
                    groups.Dispose();
                }
            }

            return entries;
        }

        public static EmailIdentities GetEntryEmailIdentities(DirectoryEntry entry)
        {
            EmailIdentities emailIdentities = new EmailIdentities();

            string email = null;

            email = entry.Properties["mail"].Value as string;
            if (email != null)
            {
                emailIdentities.Add(email.ToLower());
            }

            foreach (string proxyAddress in entry.Properties["proxyAddresses"])
            {
                email= proxyAddress.ToLower();
                // Lowercasing first makes the prefix check match both SMTP: and smtp: entries;
                // other address types are ignored.
                if (email.StartsWith("smtp:"))
                {
                    email = email.Replace("smtp:", "");
                    if (!emailIdentities.Contains(email))
                    {
                        emailIdentities.Add(email);
                    }
                }
            }

            return emailIdentities;
        }
        #endregion
    }
}
