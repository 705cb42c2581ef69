using System.Diagnostics.CodeAnalysis;

namespace Intel.Security.Erm.Common.ContentProtection
{
  /// <summary>
  /// Defines a set of potential issues which might arise from using IRM/ERM/RMS.
  /// </summary>
  public enum RightsManagementExceptionType
  {
    /// <summary>
    /// Categories of outcome reported with rights management exceptions.
    /// </summary>
    Success,
    Error,
    Informational
  }
}
