using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// The users of an editable policy.
    /// </summary>
    public class PermissionsPolicyUsers : EnterprisePolicyUsers
    {
    }
}
