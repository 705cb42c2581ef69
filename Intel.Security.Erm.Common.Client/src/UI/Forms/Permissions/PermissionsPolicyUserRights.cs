using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// The rights of a user of an editable policy.
    /// </summary>
    public class PermissionsPolicyUserRights : EnterpriseContentRights
    {
        public PermissionsPolicyUserRights(params PermissionsPolicyUserRight[] rights)
        {
            AddRange(rights);
        }
    }
}
