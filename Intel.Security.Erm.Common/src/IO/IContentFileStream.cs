namespace Intel.Security.Erm.Common.IO
{
  /// <summary>
  /// A simple interface for loose coupling of code
  /// </summary>
  public interface IContentFileStream : IContentStream
  {
    /// <summary>Gets or sets the file path.</summary>
    /// <value>The file path.</value>
    string FilePath { get; set; }

    /// <summary>Gets the type of the content.</summary>
    /// <value>The type of the content.</value>
    string ContentType { get; }
  }
}
