using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface which represents a collection of policy content rights.
  /// </summary>
  public interface IEnterpriseContentRights : IList<IEnterpriseContentRight>
  {
    /// <summary>Tries the get.</summary>
    /// <param name="rightEnum">The right enum.</param>
    /// <param name="contentRight">The content right.</param>
    /// <returns></returns>
    bool TryGet(EnterpriseRightsEnum rightEnum, out IEnterpriseContentRight contentRight);

    /// <summary>Gets the rights mask.</summary>
    /// <value>The rights mask.</value>
    EnterpriseRightsEnum RightsMask { get; }

    /// <summary>Gets the effective rights mask.</summary>
    /// <value>The effective rights mask.</value>
    EnterpriseRightsEnum EffectiveRightsMask { get; }

    /// <summary>Gets the effective rights mask ignoring the policy expiration date.</summary>
    /// <value>The effective rights mask ignore expration.</value>
    EnterpriseRightsEnum EffectiveRightsMaskIgnoreExpiration { get; }

    /// <summary>Removes the specified right if an item is present.</summary>
    /// <param name="right">The right.</param>
    void RemoveRight(EnterpriseRightsEnum right);
  }
}
