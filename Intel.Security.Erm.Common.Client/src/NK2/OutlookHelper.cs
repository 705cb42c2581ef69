using System;
using System.Collections.Generic;
using System.IO;

namespace Intel.Security.Erm.Common.Client.NK2
{
    /// <summary>
    /// Finds the mail program's nickname cache files of the current user.
    /// </summary>
    public class OutlookHelper
    {
        /// <summary>The *.nk2 files in the Outlook folder under the user's application data folder.</summary>
        public List<string> GetNK2FilePaths()
        {
            string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft"), "Outlook");
            List<string> paths = new List<string>();
            if (Directory.Exists(folder))
            {
                foreach (string path in Directory.GetFiles(folder))
                {
                    if (string.Equals(Path.GetExtension(path), ".nk2", StringComparison.OrdinalIgnoreCase))
                    {
                        paths.Add(path);
                    }
                }
            }
            return paths;
        }
    }
}
