/*
 * Wraps a directory entry for a person and, on construction, resolves that person's manager
 * through the global catalog. The entry's mgrWWID value is matched against employeeID, and the
 * match's mail and displayName fill ManagerEmail and ManagerName; both stay null when the value is
 * empty or nothing matches.
 */
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.Security.Principal;

namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class DirUser : DirectoryObject
    {
        public DirUser(DirectoryEntry entry)
            : base(entry)
        {
            populateManager();
        }
        public string ManagerEmail { set; get; }
        public string ManagerName { set; get; }

        /// <summary>
        /// Resolves the identity through DirectoryObject.Create, then builds a DirUser on the same
        /// entry so the manager lookup runs.
        /// </summary>
        public static new DirUser Create(IIdentity identity)
        {
            DirectoryObject dirObj = DirectoryObject.Create(identity);
            return new DirUser(dirObj.Entry);
        }

        private void populateManager()
        {
            string mgrWwid = this.Entry.Properties["mgrWWID"].Value as string;
            if (string.IsNullOrEmpty(mgrWwid))
                return;
            using (DirectorySearcher ds = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().Forest.FindGlobalCatalog().GetDirectorySearcher())
            {
                ds.Filter = @"(ou=Workers)";
                // This result is used only to get an entry, and may be absent; the searcher's root
                // is not changed, so the employeeID search still covers the whole catalog.
                SearchResult root = ds.FindOne();
                DirectoryEntry entry = (root != null) ? root.GetDirectoryEntry() : null;
                // Escaping keeps characters such as '(' or '*' in the stored value from changing
                // the filter.
                ds.Filter = string.Format(CultureInfo.InvariantCulture, "(employeeID={0})", EscapeFilterValue(mgrWwid));
                SearchResult user = ds.FindOne();
                if (user != null)
                {
                    ManagerEmail = user.GetDirectoryEntry().Properties["mail"].Value as string;
                    ManagerName = user.GetDirectoryEntry().Properties["displayName"].Value as string;
                }
            }
        }
    }
}
