/*
 * Declares server synchronisation: a sync state, a full sync, sync info, checks for pending
 * changes and a changed database version, and wrappers. The wrappers run a caller-supplied task
 * with either an online sync or an offline push, and the push variants also take a task for a
 * successful push.
 */
using Lanrobex.App.DatabaseEntities;
using Lanrobex.Application.Responses;

namespace Lanrobex.App.Services.Sync
{
    public interface ISyncService
    {
        SyncState SyncState { get; }
        Task<ResultDto> SyncWithServerAsync();
        Task<SyncInfo> GetSyncInfoAsync();
        Task ExecuteAndSyncOnlineFeature(Func<Task> taskWithOnlineCall);
        Task<T> ExecuteAndSyncOnlineFeature<T>(Func<Task<T>> taskWithOnlineCall);
        Task<T> ExecuteAndPushOfflineFeature<T>(Func<Task<T>> task, Func<Task> taskOnPushSuccessful);
        Task ExecuteAndPushOfflineFeature(Func<Task> task, Func<Task> taskOnPushSuccessful);
        Task<bool> HasPendingChangesAsync();
        Task InitializeAsync();
        Task<bool> HasLastSynchedDatabaseVersionChangedAsync();
    }
}
