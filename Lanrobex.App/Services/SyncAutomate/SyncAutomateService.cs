/*
 * Syncs with the server on a dispatcher timer, only when the user has been idle and the minimum
 * delay from the server app configuration has passed since the last sync. The delay is loaded on
 * first use and recomputed whenever the configuration-changed message arrives. Start creates a
 * token source that each timer tick checks, and Stop cancels it, which ends the timer on its next
 * tick. Startup uses the same delay check through SyncIfDelayElapsed.
 */
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.UserInteraction;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.Services.SyncAutomate
{
    public class SyncAutomateService : ISyncAutomateService
    {
        public ISyncService SyncService
        {
            get { return IoC.Resolve<ISyncService>(); }
        }

        public IUserInteractionService UserInteractionService
        {
            get { return IoC.Resolve<IUserInteractionService>(); }
        }

        public IConfigurationService ConfigurationService
        {
            get { return IoC.Resolve<IConfigurationService>(); }
        }

        /// <summary>
        /// Seconds without user interaction required before a timer tick may sync.
        /// </summary>
        public int IdleDelayRequiredInSeconds = 6;

        /// <summary>
        /// Timer interval. With both values at 6, a tick every 6 s syncs only if there was no
        /// interaction in the last 6 s.
        /// </summary>
        public int DelayBetweenChecksInSeconds = 6;

        private CancellationTokenSource? cancellation;

        /// <summary>
        /// Zero turns off delay-based sync, because the elapsed check then always fails.
        /// </summary>
        public int MinSyncDelayInSec;

        private bool IsMinDelayInitialized;

        public SyncAutomateService()
        {
        }

        /// <summary>
        /// Initialize <see cref="MinSyncDelayInSec"/>.
        /// </summary>
        private async Task<bool> TryInitializeMinDelayAsync()
        {
            // Runs once per instance and returns false on later calls. The registered handler
            // keeps the delay in step with configuration changes.
            if (!IsMinDelayInitialized)
            {
                MinSyncDelayInSec = await CalcMinDelayInSecAsync();

                WeakReferenceMessenger.Default.Unregister<ServerAppConfigurationChanged>(this);
                WeakReferenceMessenger.Default.Register<ServerAppConfigurationChanged>(this, async (sender, message) =>
                {
                    MinSyncDelayInSec = await CalcMinDelayInSecAsync();
                });

                IsMinDelayInitialized = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Start syncing automatically at interval from ServerAppConfiguration.
        /// </summary>
        public async Task StartSyncingAutomaticallyAsync()
        {
            await TryInitializeMinDelayAsync();

            cancellation = new CancellationTokenSource();
            // The tick captures this local copy, so replacing the field later does not change
            // which token this timer watches.
            var cts = cancellation;

            var dispatcher = App.CurrentApp?.Dispatcher;
            if (dispatcher == null)
                throw new OperationException("Cannot initialize SyncAutomateService because no Dispatcher in current app could be found.");

            // Each tick starts the sync on a separate task without waiting for it. Returning false
            // stops the timer, so it ends at the first tick after cancellation.
            dispatcher.StartTimer(TimeSpan.FromSeconds(DelayBetweenChecksInSeconds), () =>
            {
                Task.Factory.StartNew(async () =>
                {
                    if (cts.IsCancellationRequested)
                        return;

                    await SyncIfDelayElapsed(preventSyncOnRecentUserInteraction: true);
                }, cts.Token);

                return !cts.IsCancellationRequested;
            });

            await Task.CompletedTask;
        }

        private async Task<int> CalcMinDelayInSecAsync()
        {
            var serverAppConfig = await ConfigurationService.GetSavedServerAppConfigurationAsync();

            // A missing configuration gives 0, which turns off automatic sync.
            return serverAppConfig?.MinSyncDelayInSec ?? 0;
        }

        public async Task<ResultDto> SyncIfDelayElapsed(bool preventSyncOnRecentUserInteraction = false)
        {
            // Timer calls skip when the user interacted within the idle window. Both this skip and
            // a delay that has not yet elapsed return success without syncing.
            if (preventSyncOnRecentUserInteraction && UserInteractionService.HasUserInteractedSince(TimeSpan.FromSeconds(IdleDelayRequiredInSeconds)))
            {
                return ResultDto.Success();
            }

            await TryInitializeMinDelayAsync();

            if (!await IsMinSyncDelayElapsed())
            {
                return ResultDto.Success();
            }

            return await SyncService.SyncWithServerAsync();
        }

        public void StopSyncingAutomatically()
        {
            // A fresh source is swapped in before the old one is cancelled.
            var oldCancellation = Interlocked.Exchange(ref cancellation, new CancellationTokenSource());

            oldCancellation.Cancel();
        }
    
        /// <summary>
        /// After a failed sync, the error time replaces the last sync date, so retries wait the
        /// full delay from the failure. For example, with a 300 s delay and an error at 10:00, the
        /// next sync comes after 10:05.
        /// </summary>
        private async Task<bool> IsMinSyncDelayElapsed()
        {
            if (MinSyncDelayInSec == 0)
                return false;

            var syncInfo = await SyncService.GetSyncInfoAsync();
            if (syncInfo == null)
                throw new ApplicationDataException("No sync info found.");

            var lastSyncDate = syncInfo.LastSyncDate;
            //remove eventual error past date
            if (SyncService.SyncState.SyncStateEnum == SyncStateEnum.Error)
            {
                lastSyncDate = SyncService.SyncState.Date;
            }

            return lastSyncDate.AddSeconds(MinSyncDelayInSec) < DateTime.Now;
        }
    }
}
