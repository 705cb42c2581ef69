/*
 * SetMigrationState takes these values 0 to 2, while GetMigrationState returns a plain int.
 */
namespace EvvaVan
{
    using System.Runtime.InteropServices;

    [Guid("120208EE-AE26-44FC-9C51-17E0A00F1872")]
    public enum MigrationState
    {
        ABORT,
        NOTCONFIRMED,
        CONFIRMED
    }
}
