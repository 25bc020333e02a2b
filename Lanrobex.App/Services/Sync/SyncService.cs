/*
 * Keeps the local SQLite data and the server in step, and publishes a sync state for the UI.
 * SyncWithServerAsync sends the pending local rows of nine tables together with the last stored
 * row version. ApplySyncResponseAsync then clears the pushed rows' pending flags, writes the
 * server's rows and stores the new row version in the SyncInfo singleton. The offline-feature
 * helpers push the same pending rows through a separate call, and the online-feature helpers
 * follow a server call with a full sync. One semaphore keeps a sync and a push from overlapping,
 * and every assignment of SyncState is broadcast through WeakReferenceMessenger.
 */
using System.Net;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Database;
using Lanrobex.App.Database.Account;
using Lanrobex.App.Database.Base;
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Configuration;
using Lanrobex.App.Database.Dog;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.Database.ReferenceData;
using Lanrobex.App.Database.Reservation;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.SQLiteUpdater;
using Lanrobex.App.Services.SQLReporter;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Requests.Sync;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Sync;
using Lanrobex.Domain.Enum;
using Newtonsoft.Json;

namespace Lanrobex.App.Services.Sync;

/// <summary>
/// Synchronisation of the local database with the server (POST /v1/Sync: push of the pending rows and pull of the rows
/// newer than the last row version), push of the offline features (POST /v1/Sync/Push) and the sync state shown to the user.
/// </summary>
public class SyncService : ISyncService
{
    /// <summary>
    /// Holds a single permit, taken by both SyncWithServerAsync and PushPendingChangesAsync, so a
    /// push and a sync never read and clear pending rows at the same time. SemaphoreSlim is not
    /// reentrant, so neither of them may call the other while it holds the permit.
    /// </summary>
    private readonly SemaphoreSlim syncLock = new(1, 1);
    /// <summary>
    /// Set by the first InitializeAsync, so the NewPendingChanges handler is attached only once
    /// however often InitializeAsync runs.
    /// </summary>
    private bool isInitialized;
    /// <summary>
    /// Starting value until the first refresh. It is written to the field directly, so no change
    /// message is sent for it.
    /// </summary>
    private SyncState syncState = SyncState.NoPendingChanges(SyncDelayLimitEnum.Valid);

    /// <summary>
    /// Each service is resolved from the container on every access rather than kept in a field.
    /// </summary>
    private IWebService WebService => IoC.Resolve<IWebService>();
    private IAuthentificationService AuthentificationService => IoC.Resolve<IAuthentificationService>();
    private IConfigurationService ConfigurationService => IoC.Resolve<IConfigurationService>();
    private IConnectivityService ConnectivityService => IoC.Resolve<IConnectivityService>();
    private ILoggerService LoggerService => IoC.Resolve<ILoggerService>();
    private ISQLiteAsyncConnectionSecure Connection => IoC.Resolve<ISQLiteAsyncConnectionSecure>();
    private ISQLiteUpdater SQLiteUpdater => IoC.Resolve<ISQLiteUpdater>();

    public SyncState SyncState
    {
        get => syncState;
        // Sends a message on every assignment, even when the new state equals the old one, and
        // carries both states so listeners can compare them.
        private set
        {
            SyncState oldState = syncState;
            syncState = value;
            WeakReferenceMessenger.Default.Send(new SyncStateChangedMessage(new SyncStateChanged(oldState, value)));
        }
    }

    public async Task InitializeAsync()
    {
        if (!isInitialized)
        {
            isInitialized = true;
            // Whenever the reporter raises NewPendingChanges, the state is recomputed, unless a
            // sync is running (see RefreshSyncStateAsync).
            IoC.Resolve<ISQLReporter>().NewPendingChanges += async (sender, e) => await RefreshSyncStateAsync();
        }

        // Runs on every call, so calling InitializeAsync again only refreshes the state.
        await RefreshSyncStateAsync();
    }

    public Task<SyncInfo> GetSyncInfoAsync()
    {
        // Returns the single SyncInfo row. The callers here treat null as "no sync has happened
        // yet".
        return new SyncInfoDao().GetSingletonAsync();
    }

    public async Task<bool> HasLastSynchedDatabaseVersionChangedAsync()
    {
        SyncInfo syncInfo = await GetSyncInfoAsync();
        int databaseVersion = await SQLiteUpdater.GetDatabaseUserVersionAsync(Connection);

        // With no SyncInfo there is nothing to reset, and the first sync already starts from no
        // row version. Example: the stored version is 3 and the current user version is 4, so
        // MaxRowVersion is cleared and true is returned.
        if (syncInfo is null || syncInfo.LastLocalDataBaseVersion == databaseVersion)
        {
            return false;
        }

        // The schema changed since the last sync: the next sync loads every row again (new columns included)
        syncInfo.MaxRowVersion = null;
        // Saved at once, so the reset holds even if no sync follows now. The method keeps
        // returning true until a successful sync stores the current version as
        // LastLocalDataBaseVersion.
        await new SyncInfoDao().UpdateAsync(syncInfo);
        return true;
    }

    public async Task<bool> HasPendingChangesAsync()
    {
        // Loads and converts every pending row of the nine pushed tables only to test whether any
        // exist.
        return (await BuildPushDataAsync()).HasChanges();
    }

    #region Sync

    public async Task<ResultDto> SyncWithServerAsync()
    {
        // Waits rather than fails when a push or another sync holds the permit, so syncs triggered
        // close together run one after the other.
        await syncLock.WaitAsync();
        try
        {
            // While this state is set, RefreshSyncStateAsync leaves the state alone, so
            // pending-change events raised during the sync do not replace it.
            SyncState = SyncState.Synchronizing();

            ConnectedUserInfo connectedUser = await AuthentificationService.GetSavedConnectedUserInfoAsync();
            SyncInfo syncInfo = await GetSyncInfoAsync();
            ServerAppConfigurationEntity serverAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();
            // Read after Synchronizing is set. A row edited after this read is not in the request;
            // ClearPendingChangesAsync detects it later by comparing JSON.
            PushData pushData = await BuildPushDataAsync();

            // A null MaxRowVersion (no SyncInfo yet, or reset after a schema change) is sent as
            // FromRowVersion, and a missing server configuration is sent as version 0.
            var request = new SyncRequest
            {
                UserId = connectedUser.UserId,
                FromRowVersion = syncInfo?.MaxRowVersion,
                ServerAppConfigurationVersion = serverAppConfiguration?.Version ?? 0,
                Data = pushData,
            };

            HttpResponse<SyncResponse> response = await WebService.SyncWithServerAsync(request);

            // A successful HTTP response without a body also counts as a failure. Nothing is
            // written locally on this path, so every pushed row keeps its pending flags.
            if (!response.Success || response.Result is null)
            {
                ResultDto failure = await WebService.GetResponseResultAsync(response);
                if (response.HttpStatusCode == HttpStatusCode.Unauthorized)
                {
                    // Whatever message the server returned, callers can recognise this case by
                    // MessageCode 401.
                    failure.MessageCode = (int)HttpStatusCode.Unauthorized;
                }
                SyncState = SyncState.Error(failure.Message);
                return failure;
            }

            // syncInfo is the copy read before the request. ApplySyncResponseAsync updates it, or
            // creates one if it is null.
            await ApplySyncResponseAsync(response.Result, pushData, syncInfo);

            if (response.Result.Data?.ServerAppConfiguration is not null)
            {
                // Notified only after ApplySyncResponseAsync has finished, and only when the
                // server sent a configuration.
                await ConfigurationService.NotifyServerAppConfigurationChanged();
            }

            // Recomputed rather than set to NoPendingChanges, because rows edited during the sync
            // are still pending.
            SyncState = await ComputeSyncStateAsync();
            return ResultDto.Success();
        }
        catch (Exception ex)
        {
            await LoggerService.ReportErrorAsync(ex, CrashCategoryEnum.SYNC);
            // The message depends only on connectivity at the time of the exception: online gives
            // the generic error, offline gives the no-connectivity text.
            string message = ConnectivityService.IsDeviceOnline() ? Resources_Strings.Error_UnhandledError : Resources_Strings.Error_NoConnectivity;
            SyncState = SyncState.Error(message);
            return ResultDto.Fail(message);
        }
        finally
        {
            // Released on every path, including the early return for a failed response.
            syncLock.Release();
        }
    }

    /// <summary>
    /// Writes the rows sent by the server, marks the pushed rows as synchronised (a row changed again meanwhile stays to push) and records the new row version.
    /// </summary>
    private async Task ApplySyncResponseAsync(SyncResponse response, PushData pushedData, SyncInfo syncInfo)
    {
        // Read before the transaction and stored as LastLocalDataBaseVersion, which
        // HasLastSynchedDatabaseVersionChangedAsync compares against.
        int databaseVersion = await SQLiteUpdater.GetDatabaseUserVersionAsync(Connection);

        // Every write below goes through the transaction connection passed to the callback, in
        // this order: clear the pushed rows' flags, write the server's rows, write back local
        // edits made during the sync, then store the new row version.
        await Connection.RunTaskInTransactionAsync(async transaction =>
        {
            // The pushed rows are now on the server; a row changed again since it was read for the push keeps that change (written back below)
            var changedSincePush = new List<Func<Task>>();
            // These nine calls mirror the nine collections built in BuildPushDataAsync, each with
            // its id selector and DTO converter. A table added to the push must also be listed
            // here.
            await ClearPendingChangesAsync(new ClientDao(), pushedData.Clients, o => o.Id, o => ClientEntity.ConvertToDto(o), changedSincePush, transaction);
            await ClearPendingChangesAsync(new DogDao(), pushedData.Dogs, o => o.Id, o => DogEntity.ConvertToDto(o), changedSincePush, transaction);
            await ClearPendingChangesAsync(new DogLevelDao(), pushedData.DogLevels, o => o.Id, DogLevelEntity.ConvertToDto, changedSincePush, transaction);
            await ClearPendingChangesAsync(new OrganisationImageDao(), pushedData.OrganisationImages, o => o.Id, o => OrganisationImageEntity.ConvertToDto(o), changedSincePush, transaction);
            await ClearPendingChangesAsync(new OrganisationFieldConfigurationDao(), pushedData.OrganisationFieldConfigurations, o => o.Id, OrganisationFieldConfigurationEntity.ConvertToDto, changedSincePush, transaction);
            await ClearPendingChangesAsync(new MembershipDao(), pushedData.Memberships, o => o.Id, o => MembershipEntity.ConvertToDto(o), changedSincePush, transaction);
            await ClearPendingChangesAsync(new MembershipActivityDao(), pushedData.MembershipActivities, o => o.Id, o => MembershipActivityEntity.ConvertToDto(o), changedSincePush, transaction);
            await ClearPendingChangesAsync(new NoteDao(), pushedData.Notes, o => o.Id, NoteEntity.ConvertToDto, changedSincePush, transaction);
            await ClearPendingChangesAsync(new ClosureMessageDao(), pushedData.ClosureMessages, o => o.Id, o => ClosureMessageEntity.ConvertToDto(o), changedSincePush, transaction);

            // The rows changed on the server since the last sync
            SyncResponseData data = response.Data ?? new SyncResponseData();

            // Every list is written with insert-or-replace, so a row already stored locally is
            // replaced by the server's copy. This includes a pushed row whose later local edit is
            // written back afterwards from changedSincePush.
            await new OrganisationDao().InsertOrReplaceAllAsync(data.Organisations.Select(OrganisationEntity.ConvertToEntity), transaction);
            await new UserDao().InsertOrReplaceAllAsync(data.Users.Select(UserEntity.ConvertToEntity), transaction);
            await new SubscriptionLanrobexDao().InsertOrReplaceAllAsync(data.SubscriptionBaltos.Select(SubscriptionLanrobexEntity.ConvertToEntity), transaction);
            // The server configuration is saved through the same transaction connection as the
            // rows.
            await ConfigurationService.SaveServerAppConfigurationAsync(data.ServerAppConfiguration, transaction);
            await new OrganisationFieldConfigurationDao().InsertOrReplaceAllAsync(data.OrganisationFieldConfigurations.Select(OrganisationFieldConfigurationEntity.ConvertToEntity), transaction);

            await new ClientDao().InsertOrReplaceAllAsync(data.Clients.Select(o => ClientEntity.ConvertToEntity(o)), transaction);
            await new DogDao().InsertOrReplaceAllAsync(data.Dogs.Select(o => DogEntity.ConvertToEntity(o)), transaction);
            await new DogLevelDao().InsertOrReplaceAllAsync(data.DogLevels.Select(o => DogLevelEntity.ConvertToEntity(o)), transaction);
            await new NoteDao().InsertOrReplaceAllAsync(data.Notes.Select(NoteEntity.ConvertToEntity), transaction);
            await new MembershipDao().InsertOrReplaceAllAsync(data.Memberships.Select(o => MembershipEntity.ConvertToEntity(o)), transaction);
            await new MembershipActivityDao().InsertOrReplaceAllAsync(data.MembershipActivities.Select(o => MembershipActivityEntity.ConvertToEntity(o)), transaction);

            await new BreedDao().InsertOrReplaceAllAsync(data.Breeds.Select(BreedEntity.ConvertToEntity), transaction);
            await new DurationDao().InsertOrReplaceAllAsync(data.Durations.Select(DurationEntity.ConvertToEntity), transaction);
            await new ClosureReasonDao().InsertOrReplaceAllAsync(data.ClosureReasons.Select(ClosureReasonEntity.ConvertToEntity), transaction);

            await new ActivityDao().InsertOrReplaceAllAsync(data.Activities.Select(o => ActivityEntity.ConvertToEntity(o)), transaction);
            await new LevelDao().InsertOrReplaceAllAsync(data.Levels.Select(o => LevelEntity.ConvertToEntity(o)), transaction);
            await new LocationDao().InsertOrReplaceAllAsync(data.Locations.Select(o => LocationEntity.ConvertToEntity(o)), transaction);
            await new PaymentModeDao().InsertOrReplaceAllAsync(data.PaymentModes.Select(o => PaymentModeEntity.ConvertToEntity(o)), transaction);
            await new OfferDao().InsertOrReplaceAllAsync(data.Offers.Select(o => OfferEntity.ConvertToEntity(o)), transaction);
            await new OfferActivityDao().InsertOrReplaceAllAsync(data.OfferActivities.Select(o => OfferActivityEntity.ConvertToEntity(o)), transaction);
            await new OrganisationImageDao().InsertOrReplaceAllAsync(data.OrganisationImages.Select(o => OrganisationImageEntity.ConvertToEntity(o)), transaction);
            await new ReservationConfigurationDao().InsertOrReplaceAllAsync(data.ReservationConfigurations.Select(o => ReservationConfigurationEntity.ConvertToEntity(o)), transaction);
            await new ClosureDao().InsertOrReplaceAllAsync(data.Closures.Select(o => ClosureEntity.ConvertToEntity(o)), transaction);
            await new ClosureMessageDao().InsertOrReplaceAllAsync(data.ClosureMessages.Select(o => ClosureMessageEntity.ConvertToEntity(o)), transaction);

            await new RecurringAppointmentDao().InsertOrReplaceAllAsync(data.RecurringAppointments.Select(RecurringAppointmentEntity.ConvertToEntity), transaction);
            await new RecurringAppointmentActivityDao().InsertOrReplaceAllAsync(data.RecurringAppointmentActivities.Select(RecurringAppointmentActivityEntity.ConvertToEntity), transaction);
            await new RecurringAppointmentExceptionDao().InsertOrReplaceAllAsync(data.RecurringAppointmentExceptions.Select(RecurringAppointmentExceptionEntity.ConvertToEntity), transaction);
            await new RecurringAppointmentLevelDao().InsertOrReplaceAllAsync(data.RecurringAppointmentLevels.Select(RecurringAppointmentLevelEntity.ConvertToEntity), transaction);
            await new RecurringAppointmentPaymentModeDao().InsertOrReplaceAllAsync(data.RecurringAppointmentPaymentModes.Select(RecurringAppointmentPaymentModeEntity.ConvertToEntity), transaction);
            await new RegularAppointmentDao().InsertOrReplaceAllAsync(data.RegularAppointments.Select(RegularAppointmentEntity.ConvertToEntity), transaction);
            await new RegularAppointmentActivityDao().InsertOrReplaceAllAsync(data.RegularAppointmentActivities.Select(RegularAppointmentActivityEntity.ConvertToEntity), transaction);
            await new RegularAppointmentLevelDao().InsertOrReplaceAllAsync(data.RegularAppointmentLevels.Select(RegularAppointmentLevelEntity.ConvertToEntity), transaction);
            await new RegularAppointmentPaymentModeDao().InsertOrReplaceAllAsync(data.RegularAppointmentPaymentModes.Select(RegularAppointmentPaymentModeEntity.ConvertToEntity), transaction);
            await new ReservationDao().InsertOrReplaceAllAsync(data.Reservations.Select(ReservationEntity.ConvertToEntity), transaction);

            // A row changed while the sync was under way keeps that change over the server's copy of the pushed row, still to push
            foreach (Func<Task> keepChange in changedSincePush) { await keepChange(); }

            // Where the next sync starts from
            SyncInfo newSyncInfo = syncInfo ?? new SyncInfo { Id = Guid.NewGuid() };
            // Keeps the previous row version when the response carries none, so such a response
            // never resets where the next sync starts from.
            newSyncInfo.MaxRowVersion = response.MaxRowVersion ?? newSyncInfo.MaxRowVersion;
            // Local time, matching the DateTime.Now subtraction in GetSyncDelayLimitAsync.
            newSyncInfo.LastSyncDate = DateTime.Now;
            newSyncInfo.LastLocalDataBaseVersion = databaseVersion;
            // Insert-or-replace covers both the first sync, where a new Id was just created, and
            // later syncs.
            await new SyncInfoDao().InsertOrReplaceAsync(newSyncInfo, transaction);
        });
    }

    /// <summary>
    /// Serializes each pushed DTO to JSON, then reloads the same ids inside the transaction and
    /// compares the JSON of each row's current DTO. Identical JSON means the row is unchanged since
    /// the push, so it is saved with its pending flags cleared. Different JSON means the row was
    /// edited while the request was out. That entity is then captured and written back only after
    /// the server rows have replaced it, so the edit survives and is pushed by a later sync.
    /// Example: pushed LastName "Renamed", stored row now "Edited", so the strings differ and the
    /// write is deferred. A pushed id no longer stored locally is skipped.
    /// </summary>
    private static async Task ClearPendingChangesAsync<T, TDto>(BaseEntityDao<T> dao, List<TDto> pushedRows, Func<TDto, Guid> idOf, Func<T, TDto> convertToDto, List<Func<Task>> changedSincePush, global::SQLite.SQLiteConnection transaction) where T : BaseEntity, new()
    {
        HashSet<string> pushedVersions = pushedRows.Select(o => JsonConvert.SerializeObject(o)).ToHashSet();
        foreach (T entity in await dao.FindAllAsync(pushedRows.Select(idOf), transaction))
        {
            if (pushedVersions.Contains(JsonConvert.SerializeObject(convertToDto(entity))))
                await dao.UpdateAsync(entity.ClearPendingChanges(), transaction);
            else
                changedSincePush.Add(() => dao.InsertOrReplaceAsync(entity, transaction));
        }
    }

    /// <summary>
    /// The rows written locally and not yet sent to the server (pending insert or update).
    /// </summary>
    private static async Task<PushData> BuildPushDataAsync()
    {
        // Reads the pending rows of nine tables one after another and converts them to DTOs. The
        // same DTO JSON is compared again in ClearPendingChangesAsync.
        return new PushData
        {
            Clients = (await new ClientDao().GetAllPendingChangesAsync()).Select(o => ClientEntity.ConvertToDto(o)).ToList(),
            Dogs = (await new DogDao().GetAllPendingChangesAsync()).Select(o => DogEntity.ConvertToDto(o)).ToList(),
            DogLevels = (await new DogLevelDao().GetAllPendingChangesAsync()).Select(DogLevelEntity.ConvertToDto).ToList(),
            OrganisationImages = (await new OrganisationImageDao().GetAllPendingChangesAsync()).Select(o => OrganisationImageEntity.ConvertToDto(o)).ToList(),
            OrganisationFieldConfigurations = (await new OrganisationFieldConfigurationDao().GetAllPendingChangesAsync()).Select(OrganisationFieldConfigurationEntity.ConvertToDto).ToList(),
            Memberships = (await new MembershipDao().GetAllPendingChangesAsync()).Select(o => MembershipEntity.ConvertToDto(o)).ToList(),
            MembershipActivities = (await new MembershipActivityDao().GetAllPendingChangesAsync()).Select(o => MembershipActivityEntity.ConvertToDto(o)).ToList(),
            Notes = (await new NoteDao().GetAllPendingChangesAsync()).Select(NoteEntity.ConvertToDto).ToList(),
            ClosureMessages = (await new ClosureMessageDao().GetAllPendingChangesAsync()).Select(o => ClosureMessageEntity.ConvertToDto(o)).ToList(),
        };
    }

    #endregion

    #region Offline and online features

    /// <summary>
    /// Runs a feature that calls the server, then pulls its result with a sync (when the call succeeded).
    /// </summary>
    public async Task ExecuteAndSyncOnlineFeature(Func<Task> taskWithOnlineCall)
    {
        // An exception from the call propagates and skips the sync. The sync's own ResultDto is
        // discarded.
        await taskWithOnlineCall();
        await SyncWithServerAsync();
    }

    public async Task<T> ExecuteAndSyncOnlineFeature<T>(Func<Task<T>> taskWithOnlineCall)
    {
        T result = await taskWithOnlineCall();

        // A result that is not an IResultDto always triggers a sync; an IResultDto triggers it
        // only when Succeeded. Example: a ResultDto with Succeeded false is returned without
        // syncing.
        if (result is not IResultDto resultDto || resultDto.Succeeded)
        {
            await SyncWithServerAsync();
        }

        return result;
    }

    /// <summary>
    /// Runs a feature that saves locally (rows with pending changes), then pushes the pending rows to the server when online.
    /// Once pushed, <paramref name="taskOnPushSuccessful"/> saves the rows again without their pending flags; otherwise they
    /// stay pending until the next sync.
    /// </summary>
    public async Task<T> ExecuteAndPushOfflineFeature<T>(Func<Task<T>> task, Func<Task> taskOnPushSuccessful)
    {
        // The local save runs first, so the rows it marks pending are in the push data.
        T result = await task();

        await PushPendingChangesAsync(taskOnPushSuccessful);

        return result;
    }

    public async Task ExecuteAndPushOfflineFeature(Func<Task> task, Func<Task> taskOnPushSuccessful)
    {
        await task();

        await PushPendingChangesAsync(taskOnPushSuccessful);
    }

    private async Task PushPendingChangesAsync(Func<Task> taskOnPushSuccessful)
    {
        // When offline, the push is skipped entirely: the rows stay pending and only the state is
        // refreshed.
        if (ConnectivityService.IsDeviceOnline())
        {
            // Uses the same permit as SyncWithServerAsync, so a push waits for a running sync and
            // the reverse, and the push data is built while the permit is held.
            await syncLock.WaitAsync();
            try
            {
                ConnectedUserInfo connectedUser = await AuthentificationService.GetSavedConnectedUserInfoAsync();
                var request = new PushRequest
                {
                    UserId = connectedUser.UserId,
                    Data = await BuildPushDataAsync(),
                };

                ResultDto result = await WebService.PushOnServerAsync(request);
                // A null result or Succeeded false leaves the rows pending and sets no error
                // state.
                if (result?.Succeeded == true)
                {
                    // Runs while the permit is still held, so it cannot interleave with a sync
                    // clearing the same rows.
                    await taskOnPushSuccessful();
                }
            }
            catch (Exception ex)
            {
                // Kept pending: the next sync sends them
                await LoggerService.ReportErrorAsync(ex, CrashCategoryEnum.SYNC);
            }
            finally
            {
                syncLock.Release();
            }
        }

        // Runs after the permit is released, whether or not the push happened or succeeded.
        await RefreshSyncStateAsync();
    }

    #endregion

    #region State

    private async Task RefreshSyncStateAsync()
    {
        // A running sync sets its own final state, so refreshes requested in the meantime are
        // dropped.
        if (SyncState.SyncStateEnum == SyncStateEnum.Synchronizing)
        {
            return;
        }

        SyncState = await ComputeSyncStateAsync();
    }

    private async Task<SyncState> ComputeSyncStateAsync()
    {
        SyncDelayLimitEnum delayLimit = await GetSyncDelayLimitAsync();

        // Combines the delay limit with the existence of pending rows. This path never produces an
        // Error state.
        return await HasPendingChangesAsync()
            ? SyncState.HasPendingChanges(delayLimit)
            : SyncState.NoPendingChanges(delayLimit);
    }

    /// <summary>
    /// How long ago the last sync was, compared with the limits of the server configuration.
    /// </summary>
    private async Task<SyncDelayLimitEnum> GetSyncDelayLimitAsync()
    {
        SyncInfo syncInfo = await GetSyncInfoAsync();
        ServerAppConfigurationEntity serverAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();

        if (syncInfo is null || serverAppConfiguration is null)
        {
            // With no sync yet, or no stored server configuration, the limit is Valid.
            return SyncDelayLimitEnum.Valid;
        }

        // LastSyncDate is written with DateTime.Now, so both sides are local time.
        TimeSpan elapsedSinceLastSync = DateTime.Now - syncInfo.LastSyncDate;

        // Expired is tested first and wins, and a limit of 0 or less disables its test. Example:
        // with limits of 1440 and 1200 minutes, 1300 minutes elapsed gives approaching, 1500 gives
        // expired, and 600 gives valid.
        if (serverAppConfiguration.SyncDelayLimitExpiredInMin > 0 && elapsedSinceLastSync.TotalMinutes > serverAppConfiguration.SyncDelayLimitExpiredInMin)
        {
            return SyncDelayLimitEnum.Expired;
        }

        if (serverAppConfiguration.SyncDelayLimitApproachingInMin > 0 && elapsedSinceLastSync.TotalMinutes > serverAppConfiguration.SyncDelayLimitApproachingInMin)
        {
            return SyncDelayLimitEnum.ValidAndApproachingLimit;
        }

        return SyncDelayLimitEnum.Valid;
    }

    #endregion
}
