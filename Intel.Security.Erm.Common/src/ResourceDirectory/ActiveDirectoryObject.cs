using System.DirectoryServices;

namespace Intel.Security.Erm.Common.ResourceDirectory
{
    /// <summary>
    /// An object of the directory, held by its entry.
    /// </summary>
    public class ActiveDirectoryObject
    {
        public ActiveDirectoryObject(DirectoryEntry entry)
        {
            Entry = entry;
        }

        public DirectoryEntry Entry { get; private set; }
    }
}
