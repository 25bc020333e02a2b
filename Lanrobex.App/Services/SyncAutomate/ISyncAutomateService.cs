/*
 * Declares starting and stopping automatic syncing, plus a delay-based sync that can optionally be
 * held back after recent user interaction.
 */
using Lanrobex.Application.Responses;

namespace Lanrobex.App.Services.SyncAutomate
{
    public interface ISyncAutomateService
    {
        Task StartSyncingAutomaticallyAsync();
        void StopSyncingAutomatically();
        Task<ResultDto> SyncIfDelayElapsed(bool preventSyncOnRecentUserInteraction = false);
    }
}
