/*
 * Blocks the app when its version or sync state makes it unusable: an unsupported version raises
 * an error popup with the close-app action, and an expired sync delay keeps asking a logged-in
 * user to sync or log out until the limit is no longer expired. Registering subscribes to both
 * state-change messages and runs one check at once; a flag stops overlapping checks from stacking
 * dialogs. It also shows the tutorial popup once, recording this in the user settings.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.AppVersion;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.Views.Tutorial;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// Application-wide view model: blocks the app when its version is not supported anymore or when the
    /// sync delay limit has expired, and shows the tutorial on the first login.
    /// </summary>
    public class AppViewModel : ViewModelBase
    {
        private static AppViewModel current;

        public static AppViewModel Current => current ??= new AppViewModel();

        private bool isBlocking;

        public AppViewModel()
        {
            current ??= this;
        }

        public IAppVersionService AppVersionService => IoC.Resolve<IAppVersionService>();

        public async Task RegisterToBlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync()
        {
            // Unregistering first lets this method be called repeatedly, since the messenger does
            // not accept a second registration of the same recipient for the same message type.
            UnRegisterToBlockAppIfInvalidVersionOrSyncDelayLimitExpired();

            WeakReferenceMessenger.Default.Register<AppVersionStateChangedMessage>(this, async (sender, message) =>
            {
                await BlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync();
            });
            WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(this, async (sender, message) =>
            {
                await BlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync();
            });

            // Checks the current state straight away instead of waiting for the next change
            // message.
            await BlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync();
        }

        public void UnRegisterToBlockAppIfInvalidVersionOrSyncDelayLimitExpired()
        {
            WeakReferenceMessenger.Default.Unregister<AppVersionStateChangedMessage>(this);
            WeakReferenceMessenger.Default.Unregister<SyncStateChangedMessage>(this);
        }

        /// <summary>
        /// A null version state counts as supported.
        /// </summary>
        private bool IsVersionNotSupportedAnymore =>
            AppVersionService.AppVersionState?.AppVersionStateEnum == AppVersionStateEnum.NotSupportedAnymore;

        /// <summary>
        /// A null sync state counts as not expired.
        /// </summary>
        private bool IsSyncDelayLimitExpired =>
            SyncService.SyncState?.SyncDelayLimitEnum == SyncDelayLimitEnum.Expired;

        private async Task BlockAppIfInvalidVersionOrSyncDelayLimitExpiredAsync()
        {
            // A message arriving while a dialog from an earlier call is still awaited returns
            // here, so only one dialog sequence runs at a time.
            if (isBlocking)
                return;

            isBlocking = true;
            try
            {
                if (IsVersionNotSupportedAnymore)
                {
                    await DialogService.ShowPopupErrorAsync(Resources_Strings.Generic_ErrorTitle, Resources_Strings.Generic_ErrorMessage, OnExceptionActionEnum.CloseApp);
                    return;
                }

                // The state is reread after each attempt: a sync that clears the expiry ends the
                // loop, while an offline device or a sync that leaves it expired shows the popup
                // again.
                while (IsSyncDelayLimitExpired && StartupService.IsLoginCompleted)
                {
                    // Back button and background taps cannot dismiss this dialog, so the user has
                    // to choose sync or logout.
                    var result = await DialogService.ShowModalOkCancelAsync(
                        Resources_Strings.SyncRequiredPopup_Title,
                        Resources_Strings.SyncRequiredPopup_Message,
                        okText: Resources_Strings.SyncRequiredPopup_ButtonTextSync,
                        cancelText: Resources_Strings.SyncRequiredPopup_ButtonTextLogout,
                        cancelOnBackgroundOrBackButtonPressed: false);

                    if (result == OKCancelEnum.OK)
                    {
                        if (await AssertOnlineAsync())
                        {
                            await SyncService.SyncWithServerAsync();
                        }
                    }
                    else
                    {
                        await AuthentificationService.LogoutAsync();
                        await NavigationService.GoToLoginWithoutFingerprintAsync();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                // Cleared on every exit, including the early returns and exceptions, so later
                // messages can run the check again.
                isBlocking = false;
            }
        }

        public async Task ShowTutorialOnFirstLoginAsync()
        {
            try
            {
                var userSettings = await UserSettingsService.GetUserSettingsAsync();
                if (userSettings == null || userSettings.IsTutorialShownOnStartup)
                    return;

                // The flag is saved before the popup is pushed, so a failure while showing it does
                // not make it appear again on the next login.
                userSettings.IsTutorialShownOnStartup = true;
                await UserSettingsService.UpdateAsync(userSettings);

                var popup = new PopupTutorialPage(true);
                await NavigationService.PushPopupAsync(popup);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        }
    }
}
