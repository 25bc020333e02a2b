/*
 * Drives the app from launch to the home screen. On start it tracks versions, subscribes to
 * messenger events and initializes the local database. It then either lets a pending app link take
 * over, sends an already logged-in user to data loading, or falls back to the login page. After
 * login, numbered steps run in order: terms validation, user choice for administrators, the
 * security page, data loading with sync, then home, where background sync, version blocking and
 * logout handling are set up. A step that navigates to a page ends the chain there; for the terms
 * page, the WebViewValidated message resumes it at step 2.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.SQLite;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.SyncAutomate;
using Lanrobex.App.Services.AppVersion;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.Services.AppLink;
using Lanrobex.App.Services.UserSetting;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Helpers;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.ViewModels.Settings;
using Lanrobex.App.Views.Settings;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Startup
{
    public class StartupService : IStartupService
    {
        /// <summary>
        /// Each service property resolves from the container on every access instead of keeping a
        /// field, so callers get whatever the container returns at that moment.
        /// </summary>
        public IAnalyticsService AnalyticsService
        {
            get
            {
                return IoC.Resolve<IAnalyticsService>();
            }
        }

        public IDialogService DialogService
        {
            get
            {
                return IoC.Resolve<IDialogService>();
            }
        }

        public IAuthentificationService AuthentificationService
        {
            get
            {
                return IoC.Resolve<IAuthentificationService>();
            }
        }

        public INavigationService NavigationService
        {
            get
            {
                return IoC.Resolve<INavigationService>();
            }
        }

        public IAccountService AccountService
        {
            get
            {
                return IoC.Resolve<IAccountService>();
            }
        }

        public ISQLiteService SQLiteService
        {
            get
            {
                return IoC.Resolve<ISQLiteService>();
            }
        }

        public ISyncService SyncService
        {
            get
            {
                return IoC.Resolve<ISyncService>();
            }
        }

        public ISyncAutomateService SyncAutomateService
        {
            get
            {
                return IoC.Resolve<ISyncAutomateService>();
            }
        }

        public IAppVersionService AppVersionService
        {
            get
            {
                return IoC.Resolve<IAppVersionService>();
            }
        }

        public IExceptionService ExceptionService
        {
            get
            {
                return IoC.Resolve<IExceptionService>();
            }
        }

        public IAppLinkService AppLinkService
        {
            get
            {
                return IoC.Resolve<IAppLinkService>();
            }
        }

        public IUserSettingsService UserSettingsService
        {
            get
            {
                return IoC.Resolve<IUserSettingsService>();
            }
        }

        public IConfigurationService ConfigurationService
        {
            get { return IoC.Resolve<IConfigurationService>(); }
        }

        /// <summary>
        /// Set true at the end of step 5 and reset to false when a logout-completed message
        /// arrives.
        /// </summary>
        public bool IsLoginCompleted { get; private set; }

        /// <summary>
        /// Becomes true only after the database is initialized in OnApplicationStartAsync. Until
        /// then NotifyAppLinkReceived ignores links, and a link stored on the app is picked up by
        /// the startup check that follows.
        /// </summary>
        public bool IsReadyForAppLinks { get; private set; }

        /// <summary>
        /// Pre-requisite for actions: AppViewModel to be fully initialized.
        /// </summary>
        public async Task OnApplicationStartAsync()
        {
            // Must run before IsFirstLaunchEver is read further down.
            VersionTracking.Track();

            this.SubscribeToMessagingCenter();

            // The database has to be ready before link handling and account lookups, which read
            // saved entities.
            await InitializeDatabaseAsync();

            this.IsReadyForAppLinks = true;

            // A pending app link takes priority. When it is handled, this method neither shows the
            // login page nor starts data loading.
            bool handledAppLink = await TryHandleCurrentAppLinkAsync();
            if (!handledAppLink)
            {
                var accountConnected = await this.AccountService.GetSavedAccountEntityAsync();
                var connectedUser = await this.AuthentificationService.GetSavedConnectedUserInfoAsync();

                // Being logged in is not enough. A saved account must exist and have the same user
                // id as the saved connected user; otherwise the user goes back to login.
                if (await this.AuthentificationService.IsLoggedAsync() && accountConnected != null && (connectedUser?.UserId == accountConnected?.UserId))
                {
                    // A returning user skips steps 1 to 3. Syncing happens only if the server
                    // requests it on startup, the synced database version changed, or the minimum
                    // delay has passed.
                    await this.NavigateAfterLoginStep4_DataLoading(DataLoadingActionEnum.SyncIfDelaysAreElapsed);
                }
                else
                {
                    await this.NavigationService.GoToAsync("//LoginPage");

                    // Onboarding is pushed as a modal over the login page only on the very first
                    // launch.
                    if (VersionTracking.IsFirstLaunchEver)
                    {
                        await this.NavigationService.PushModalAsync(new Views.OnBoarding.OnBoardingPage());
                    }
                }
            }
        }

        private void SubscribeToMessagingCenter()
        {
            // Handlers are registered with this instance as recipient, which the weak-reference
            // messenger does not keep alive.
            WeakReferenceMessenger.Default.Register<ShowPopupError>(this, (sender, message) =>
            {
                // The popup task is discarded, so the handler returns without waiting for the user
                // to close it.
                _ = DialogService.ShowPopupErrorAsync(message.Value.Title, message.Value.Message, OnExceptionActionEnum.Nothing);
            });
            WeakReferenceMessenger.Default.Register<ShowPopupBadRole>(this, (sender, message) =>
            {
                DialogService.ShowModalOkAsync(message.Value.Title, message.Value.Message, null, null, ResourceHelper.GetImageSource("street_barrier.png"));
            });
            // Only terms validation is handled. The acceptance time is stored, then the chain
            // resumes at step 2, and a failure in either shows the data-loading error. Any other
            // content value throws inside the async handler.
            WeakReferenceMessenger.Default.Register<WebViewValidated>(this, async (sender, message) =>
            {
                switch (message.Value)
                {
                    case WebViewContentEnum.TermsValidation:
                        try
                        {
                            await UserSettingsService.ValidateCguAsync(DateTime.Now);
                            await NavigateAfterLogin_Step2ChooseUser();
                        }
                        catch (Exception ex)
                        {
                            await ExceptionService.LogAndShowPopupErrorAsync(Resources_Strings.Error_DataLoadingMessage, Resources_Strings.Error_DataLoadingTitle, true, ex);
                        }
                        break;
                    default:
                        throw new NotImplementedException($"Unexpected WebView Type from Validation : {message.Value}");
                }
            });
        }

        /// <summary>
        /// Returns the count reported by the SQLite service; OnApplicationStartAsync awaits it and
        /// ignores the value.
        /// </summary>
        private async Task<int> InitializeDatabaseAsync()
        {
            return await SQLiteService.InitializeDBAsync();
        }

        /// <summary>
        /// Step 1 shows the terms page when user settings say the saved server terms modification
        /// date requires it; otherwise it goes straight to step 2.
        /// </summary>
        public async Task NavigateAfterLogin_Step1CguValidation()
        {
            var serverApp = await this.ConfigurationService.GetSavedServerAppConfigurationAsync();
            if (await this.UserSettingsService.ShouldShowCguValidationPageAsync(serverApp.ModificationDateTerms))
            {
                // The content kind travels in the route query as the integer value of
                // TermsValidation.
                var webViewPage = $"//WebViewPage?WebViewContentEnumId={(int)WebViewContentEnum.TermsValidation}";
                await this.NavigationService.GoToAsync(webViewPage);
            }
            else
            {
                await NavigateAfterLogin_Step2ChooseUser();
            }
        }

        /// <summary>
        /// Step 2 sends administrators to pick a user; everyone else continues to the security
        /// step.
        /// </summary>
        public async Task NavigateAfterLogin_Step2ChooseUser()
        {
            var user = await AuthentificationService.GetSavedConnectedUserInfoAsync();
            if (user.Role == RoleEnum.Administrator)
            {
                await NavigationService.GoToAsync("//UserSelectorPage");
            }
            else
            {
                await NavigateAfterLoginStep3_ShowSecurity();
            }
        }

        /// <summary>
        /// Step 3 shows the security page when settings require it; otherwise it reloads the
        /// account and syncs in full.
        /// </summary>
        public async Task NavigateAfterLoginStep3_ShowSecurity()
        {
            if (await UserSettingsService.ShouldShowLoginSecurityPageAsync())
            {
                await NavigationService.GoToAsync("//LoginSecurityPage");
            }
            else
            {
                await NavigateAfterLoginStep4_DataLoading(DataLoadingActionEnum.LoadAccountAndSync);
            }
        }

        /// <summary>
        /// Step 4 runs on the data-loading page. A failed result with the Unauthorized code logs
        /// out and returns to login. Any other failure shows its message and leaves the user on
        /// this page. Success moves on to home. Exceptions from any step, including missing
        /// configuration, show the generic data-loading error.
        /// </summary>
        public async Task NavigateAfterLoginStep4_DataLoading(DataLoadingActionEnum action)
        {
            try
            {
                await NavigationService.GoToAsync("//DataLoadingPage", false);

                // Returns control to the caller once before the loading work continues.
                await Task.Yield();

                //VERY IMPORTANT: To be done BEFORE any sync !
                var hasVersionChanged = await SyncService.HasLastSynchedDatabaseVersionChangedAsync();

                ResultDto result;
                switch (action)
                {
                    case DataLoadingActionEnum.SyncIfDelaysAreElapsed:
                        var serverApp = await ConfigurationService.GetSavedServerAppConfigurationAsync();
                        if (serverApp == null)
                            throw new ApplicationDataException("No serverApp configuration found.");

                        // A full sync is forced when the server asks for sync on startup or the
                        // synced database version changed. Otherwise it syncs only if the minimum
                        // delay has elapsed, which can return success without syncing.
                        if (serverApp.SyncOnStartup || hasVersionChanged)
                        {
                            result = await SyncService.SyncWithServerAsync();
                        }
                        else
                        {
                            result = await SyncAutomateService.SyncIfDelayElapsed();
                        }

                        break;
                    case DataLoadingActionEnum.LoadAccountAndSync:
                        // Sync runs only if the account reloaded. A reload failure goes straight
                        // to the failure handling below with its own message and code.
                        result = await LoadAccountAndSync();
                        if (result.Succeeded)
                        {
                            result = await SyncService.SyncWithServerAsync();
                        }
                        break;
                    default:
                        throw new NotImplementedException($"Unexpected DataLoadingActionEnum {action}.");
                }

                if (result.Succeeded == false)
                {
                    // An HTTP 401 code means the session is no longer valid, so the user must log
                    // in again instead of seeing an error popup.
                    if (result.MessageCode == (int)System.Net.HttpStatusCode.Unauthorized)
                    {
                        await RedirectToLoginWithForceReconnectWarningAsync();
                        return;
                    }

                    await ExceptionService.LogAndShowPopupErrorAsync(result.Message, Resources_Strings.Error_DataLoadingTitle, true);
                    return;
                }

                await NavigateAfterLoginStep5_Home();
            }
            catch (Exception ex)
            {
                await ExceptionService.LogAndShowPopupErrorAsync(Resources_Strings.Error_DataLoadingMessage, Resources_Strings.Error_DataLoadingTitle, true, ex);
            }
        }

        /// <summary>
        /// Step 5 sets things up in this order: sync and version state are initialized and the
        /// Unauthorized listener is set before login is flagged complete and announced. Once the
        /// planning page shows, version blocking, the first-login tutorial and the background sync
        /// timer start.
        /// </summary>
        public async Task NavigateAfterLoginStep5_Home()
        {
            await SyncService.InitializeAsync();

            await AppVersionService.InitAppVersionStateAsync();

            await StartListenToUnauthorizedResponsesAsync();

            IsLoginCompleted = true;

            WeakReferenceMessenger.Default.Send(new OnLoginCompleted());

            await AnalyticsService.TrackLoginCompletedAsync();

            await NavigationService.GoToPlanningPageAsync();

            await AppViewModel.Current.RegisterToBlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync();

            await AppViewModel.Current.ShowTutorialOnFirstLoginAsync();

            await SyncAutomateService.StartSyncingAutomaticallyAsync();

            // Unregistering first keeps a single logout handler across repeated logins, because
            // the messenger rejects a second registration of the same message type for one
            // recipient. The handler undoes step 5 by clearing the flag and stopping automatic
            // sync and version blocking.
            WeakReferenceMessenger.Default.Unregister<OnLogoutCompleted>(this);
            WeakReferenceMessenger.Default.Register<OnLogoutCompleted>(this, (sender, message) =>
            {
                IsLoginCompleted = false;
                SyncAutomateService.StopSyncingAutomatically();
                AppViewModel.Current.UnRegisterToBlockAppIfInvalidVersionOrSyncDelayLimitExpired();
            });
        }

        /// <summary>
        /// Reloads the account for the saved user from the server. It purges all local data when
        /// there was no previous account or the organisation differs; for example, moving from
        /// organisation 1 to organisation 2 purges, while staying in the same organisation keeps
        /// the data.
        /// </summary>
        public async Task<ResultDto> LoadAccountAndSync()
        {
            var newConnectedUserInfo = await AuthentificationService.GetSavedConnectedUserInfoAsync();

            //chosen user might have changed, so purge DB if new one is from another organization
            var oldAccountConnected = await AccountService.GetSavedAccountEntityAsync();

            // The old account is read before this call, so the comparison below uses the account
            // saved beforehand.
            var resultReloadAccount = await AccountService.ReloadAccountLocallyFromOnlineAsync(newConnectedUserInfo.UserId);
            if (resultReloadAccount.Succeeded == false)
            {
                // The message code is kept so that an Unauthorized code still triggers the
                // reconnect path in step 4.
                return ResultDto.Fail(resultReloadAccount.Message, resultReloadAccount.MessageCode);
            }

            var newAccountConnected = resultReloadAccount.Data;
            if (oldAccountConnected == null || oldAccountConnected.OrganisationId != newAccountConnected.OrganisationId)
            {
                await SQLiteService.PurgeDBContentAsync();
            }

            return ResultDto.Success();
        }

        /// <summary>
        /// Ignored until startup has initialized the database. After that, the link is handled on a
        /// thread-pool task that nobody awaits.
        /// </summary>
        public void NotifyAppLinkReceived()
        {
            if (IsReadyForAppLinks)
            {
                _ = Task.Run(async () =>
                {
                    return await TryHandleCurrentAppLinkAsync();
                });
            }
        }

        /// <summary>
        /// Pre-requisite to do before: StartupService.OnApplicationStartAsync or AuthentificationService.LoginAsync.
        /// </summary>
        private async Task<bool> TryHandleCurrentAppLinkAsync()
        {
            // A link runs only from the Ready state and is switched to Executing before handling,
            // so a call that reads the state after that returns false. It ends as ExecutedHandled
            // or ExecutedNotHandled, and only ExecutedHandled returns true.
            if (App.CurrentApp.AppLinkUri != null &&
                App.CurrentApp.AppLinkExecutionState == AppLinkExecutionStateEnum.Ready)
            {
                App.CurrentApp.AppLinkExecutionState = AppLinkExecutionStateEnum.Executing;

                var handled = await AppLinkService.HandleAppLinkAsync(App.CurrentApp.AppLinkUri);
                if (handled)
                {
                    App.CurrentApp.AppLinkExecutionState = AppLinkExecutionStateEnum.ExecutedHandled;
                    return true;
                }

                App.CurrentApp.AppLinkExecutionState = AppLinkExecutionStateEnum.ExecutedNotHandled;
            }

            return false;
        }

        /// <summary>
        /// Re-registers so this instance keeps one Unauthorized handler. Any such message logs out
        /// and redirects to login.
        /// </summary>
        private async Task StartListenToUnauthorizedResponsesAsync()
        {
            WeakReferenceMessenger.Default.Unregister<UnauthorizedAccess>(this);
            WeakReferenceMessenger.Default.Register<UnauthorizedAccess>(this, async (sender, message) =>
            {
                await RedirectToLoginWithForceReconnectWarningAsync();
            });

            await Task.CompletedTask;
        }

        /// <summary>
        /// Logs out and waits for the reconnect modal to close. It then navigates to login without
        /// fingerprint, unless the login page is already current.
        /// </summary>
        public async Task RedirectToLoginWithForceReconnectWarningAsync()
        {
            await AuthentificationService.LogoutAsync();

            await DialogService.ShowModalOkAsync(Resources_Strings.Error_ReconnectionRequired_Title,
                Resources_Strings.Error_ReconnectionRequired_Message,
                null, Resources_Strings.Generic_GoBackToLogin,
                ResourceHelper.GetImageSource("login_again.png"));

            if (Shell.Current.CurrentPage is not Views.Authentication.LoginPage)
            {
                await NavigationService.GoToLoginWithoutFingerprintAsync();
            }
        }
    }
}
