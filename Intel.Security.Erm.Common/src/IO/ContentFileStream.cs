using System;
using System.IO;

namespace Intel.Security.Erm.Common.IO
{
    /// <summary>
    /// A content stream over a file, opened for reading.
    /// </summary>
    public class ContentFileStream : ContentStream, IContentFileStream
    {
        public ContentFileStream(string path)
            : base(path, FileMode.Open, FileAccess.Read)
        {
            FilePath = path;
        }

        public string FilePath { get; set; }

        /// <summary>The file's extension without the dot, e.g. "pdf".</summary>
        public string ContentType
        {
            get { return Path.GetExtension(FilePath).TrimStart('.'); }
        }

        /// <summary>
        /// Copies source over target. The target is backed up first and put back when the copy
        /// fails; the backup is removed after a successful copy.
        /// </summary>
        public static void OverwriteFile(string source, string target, bool overwrite)
        {
            string backup = null;
            if (File.Exists(target))
            {
                backup = Path.Combine(Path.GetTempPath(), Path.GetFileName(target) + "." + Guid.NewGuid());
                File.Copy(target, backup, true);
            }

            try
            {
                File.Copy(source, target, overwrite);
            }
            catch (Exception ex)
            {
                try
                {
                    if (backup != null) File.Copy(backup, target, true);
                }
                catch (Exception)
                {
                    throw new FileOverwriteException(backup, string.Format("Unable to overwrite [{0}]; its backup is [{1}]", target, backup), ex);
                }
                if (backup != null) File.Delete(backup);
                throw new FileOverwriteException(string.Format("Unable to overwrite [{0}]", target), ex);
            }

            if (backup != null) File.Delete(backup);
        }
    }
}
