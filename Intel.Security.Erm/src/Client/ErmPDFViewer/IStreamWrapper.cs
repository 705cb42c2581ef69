using System.IO;
using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// A COM IStream over an open PDF file, as the viewer control reads it.
    /// </summary>
    public class IStreamWrapper : ContentStream
    {
        public IStreamWrapper(FileStream stream)
            : base(stream)
        {
        }
    }
}
