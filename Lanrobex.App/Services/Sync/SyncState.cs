/*
 * Immutable snapshot of sync status holding a state, a delay-limit level, an optional error
 * message and the local time it was created. The constructor is private, so instances come only
 * from the four factory methods.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Sync
{
    public class SyncState
    {
        SyncState(SyncStateEnum syncStateEnum, SyncDelayLimitEnum syncDelayLimitEnum, DateTime date, string? errorMessage)
        {
            SyncStateEnum = syncStateEnum;
            ErrorMessage = errorMessage;
            Date = date;
            SyncDelayLimitEnum = syncDelayLimitEnum;
        }

        public SyncStateEnum SyncStateEnum { get; }

        public SyncDelayLimitEnum SyncDelayLimitEnum { get; }

        public string? ErrorMessage { get; }

        /// <summary>
        /// Local creation time. After an error, automatic sync uses it in place of the last sync
        /// date.
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        /// Error and Synchronizing always report the delay limit as Valid; only the two
        /// pending-change states take a limit from the caller.
        /// </summary>
        public static SyncState Error(string errorMessage)
        {
            return new SyncState(SyncStateEnum.Error, SyncDelayLimitEnum.Valid, DateTime.Now, errorMessage);
        }

        public static SyncState HasPendingChanges(SyncDelayLimitEnum delayLimitEnum)
        {
            return new SyncState(SyncStateEnum.HasPendingChanges, delayLimitEnum, DateTime.Now, null);
        }

        public static SyncState Synchronizing()
        {
            return new SyncState(SyncStateEnum.Synchronizing, SyncDelayLimitEnum.Valid, DateTime.Now, null);
        }

        public static SyncState NoPendingChanges(SyncDelayLimitEnum delayLimitEnum)
        {
            return new SyncState(SyncStateEnum.NoPendingChanges, delayLimitEnum, DateTime.Now, null);
        }
    }
}
