/*
 * Collects the user's two fingerprint preferences after login, stores them in the user settings,
 * then continues the post-login startup flow. SaveAsync reads the current settings, copies both
 * choices, marks this page as shown and persists everything before it navigates.
 */
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Authentication;

public class LoginSecurityViewModel : ViewModelBase
{
    private bool isFingerprintEnabled = true;
    public bool IsFingerprintEnabled
    {
        get => isFingerprintEnabled;
        set
        {
            SetProperty(ref isFingerprintEnabled, value);
            // The startup option's enabled state is derived from this flag, so bindings on it are
            // told to refresh whenever the flag changes.
            OnPropertyChanged(nameof(IsFingerprintShownOnStartupEnabled));
        }
    }

    private bool isFingerprintShownOnStartup = true;
    public bool IsFingerprintShownOnStartup
    {
        get => isFingerprintShownOnStartup;
        set => SetProperty(ref isFingerprintShownOnStartup, value);
    }

    public bool IsFingerprintShownOnStartupEnabled => isFingerprintEnabled;

    public ICommand SignInCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await SaveAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public async Task SaveAsync()
    {
        var userSettings = await UserSettingsService.GetUserSettingsAsync();
        userSettings.IsFingerprintEnabled = IsFingerprintEnabled;
        userSettings.IsFingerprintShownOnStartup = IsFingerprintShownOnStartup;
        // Set on the same settings object as the two choices, so the single UpdateAsync call
        // persists all three.
        userSettings.WasLoginSecurityPageShown = true;
        await UserSettingsService.UpdateAsync(userSettings);
        // Runs only after the update has been awaited; if UpdateAsync throws, navigation is
        // skipped and SignInCommand passes the exception to ExceptionService.
        await StartupService.NavigateAfterLoginStep4_DataLoading(DataLoadingActionEnum.SyncIfDelaysAreElapsed);
    }
}
