using System;

namespace Intel.Security.Erm.Common.IO
{
  /// <summary>
  /// A simple content stream interface
  /// </summary>
  public interface IContentStream : System.Runtime.InteropServices.ComTypes.IStream, IDisposable
  {
    /// <summary>Closes the stream.</summary>
    void Close();

    /// <summary>Writes to file.</summary>
    /// <param name="filePath">The file path.</param>
    void WriteToFile(string filePath);
  }
}
