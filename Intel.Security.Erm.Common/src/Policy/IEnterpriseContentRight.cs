using System;
using System.Diagnostics.CodeAnalysis;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface which describes a policy content right.
  /// </summary>
  public interface IEnterpriseContentRight
  {
    /// <summary>
    /// Gets or sets the date from defines when the policy becomes official.
    /// </summary>
    DateTime DateFrom { get; set; }

    /// <summary>
    /// Gets or sets the date from uses and becomes expired.
    /// </summary>
    DateTime DateUntil { get; set; }

    /// <summary>Gets a value indicating whether this <see cref="IEnterpriseContentRight"/> is expired.</summary>
    /// <value><c>true</c> if expired; otherwise, <c>false</c>.</value>
    bool Expired { get; }

    /// <summary>
    /// Gets or sets the right.
    /// </summary>
    EnterpriseRightsEnum Right { get; set; }

    /// <summary>Gets or sets the name of the right.</summary>
    /// <value>The name of the right.</value>
    string RightName { get; set; }
  }
}
