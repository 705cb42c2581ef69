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

    /// <summary>
    /// Flags of the userAccountControl attribute.
    /// </summary>
    [System.Flags]
    public enum UserAccountFlags
    {
        AccountIsDisabled = 0x0002
    }
}
