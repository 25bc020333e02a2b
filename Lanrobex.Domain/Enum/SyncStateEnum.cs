/*
 * Coarse synchronization states, without the validity and limit detail of the string keys.
 */
namespace Lanrobex.Domain.Enum;

public enum SyncStateEnum
{
    Synchronizing,
    NoPendingChanges,
    HasPendingChanges,
    Error,
}
