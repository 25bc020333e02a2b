/*
 * String keys for the synchronization states, each pairing pending or no pending changes with a
 * sync that is valid and may be nearing its limit.
 */
namespace Lanrobex.Domain.Enum;

public static class SyncStateConstants
{
    public const string StateKey_NoPendingChanges_SyncValidAndApproachingLimit
        = "NoPendingChanges_SyncValidAndApproachingLimit";

    public const string StateKey_NoPendingChanges_SyncValid
        = "NoPendingChanges_SyncLimitValid";

    /// <summary>
    /// The Synchronizing and Error keys carry no pending-change or limit qualifier.
    /// </summary>
    public const string StateKey_Synchronizing
        = "Synchronizing";

    public const string StateKey_HasPendingChanges_SyncValidAndApproachingLimit
        = "HasPendingChanges_SyncValidAndApproachingLimit";

    public const string StateKey_HasPendingChanges_SyncValid
        = "HasPendingChanges_SyncValid";
    public const string StateKey_Error
    = "Error";
}
