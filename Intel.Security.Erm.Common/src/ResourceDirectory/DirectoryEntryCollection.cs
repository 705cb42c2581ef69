/*
 * A list of directory entries that can be searched on a string attribute, with values compared
 * case-insensitively under the invariant culture.
 */
using System.DirectoryServices;


namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class DirectoryEntryCollection : System.Collections.Generic.List<DirectoryEntry>
    {
        /// <summary>
        /// Matches on the displayName attribute.
        /// </summary>
        public bool Contains(string entryName) => Contains("displayName", entryName);

        public bool Contains(string attribute, string value)
        {
            string entryAttributeValue;
            foreach (var entry in this)
            {
                // Entries without the attribute give null and are skipped, and a value that is not
                // a string makes the cast throw.
                entryAttributeValue = (string) entry.Properties[attribute].Value;
                if (entryAttributeValue != null && entryAttributeValue.Equals(value, System.StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
