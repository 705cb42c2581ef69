/*
 * Three-way setting state: switched off, switched on, or not present at all.
 */
namespace Intel.Security.Erm.Common.Client.Config
{
    public enum PropertyState
    {
        Disabled,
        Enabled,
        Absent,
    }
}
