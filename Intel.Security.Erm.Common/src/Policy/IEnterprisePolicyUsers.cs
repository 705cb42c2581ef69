using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// A simple interface encapsulating a collection enterprise policy users.
  /// </summary>
  public interface IEnterprisePolicyUsers : IList<IEnterprisePolicyUser>
  {
    /// <summary>Gets the <see cref="IEnterprisePolicyUser"/> with the specified user id.</summary>
    /// <value></value>
    IEnterprisePolicyUser this[string userId] { get; }

    /// <summary>Tries the get.</summary>
    /// <param name="userId">The user id.</param>
    /// <param name="policyUser">The policy user.</param>
    /// <returns></returns>
    bool TryGet(string userId, out IEnterprisePolicyUser policyUser);

    /// <summary>Removes the user.</summary>
    /// <param name="userId">The user id.</param>
    void RemoveUser(string userId);
  }
}
