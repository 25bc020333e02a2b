/*
 * Drives the sign-in screen: it prefills the login from the saved user, decides whether
 * fingerprint sign-in is offered, may trigger it automatically, and validates credentials before
 * contacting the server. The credential path and the fingerprint path both end in SignInAsync.
 * SignInAsync first asks the web service whether this platform and build may connect, then either
 * logs in and moves to the next startup step or shows a maintenance or update-required popup. Each
 * command wraps its work so that exceptions reach ExceptionService. ShowFingerprintOnStartupParam
 * only affects an InitializeAsync call made after it has been set.
 */
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.TinyIoC;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.App.ViewModels.Authentication;

/// <summary>
/// Shell navigation supplies ShowFingerprintOnStartupParam from the query string, and its setter
/// turns the value into the enum.
/// </summary>
[QueryProperty(nameof(ShowFingerprintOnStartupParam), nameof(ShowFingerprintOnStartupParam))]
public class LoginViewModel : ViewModelBase
{
    /// <summary>
    /// Controls the automatic fingerprint prompt in InitializeAsync; the query parameter carries
    /// the numeric values, so "0" disables the prompt.
    /// </summary>
    public enum ShowFingerprintOnStartupEnum
    {
        No = 0,
        IfAllowed = 1
    }

    /// <summary>
    /// Both fields are created in the constructor and get their data-annotation rules from
    /// AddValidations.
    /// </summary>
    ValidatableString email;
    ValidatableString password;

    private bool isFingerprintAvailable;
    public bool IsFingerprintAvailable
    {
        get => isFingerprintAvailable;
        set => SetProperty(ref isFingerprintAvailable, value);
    }

    string activateFingerprintInformation;
    public string ActivateFingerprintInformation
    {
        get => activateFingerprintInformation;
        set => SetProperty(ref activateFingerprintInformation, value);
    }

    public ImageSource FingerprintImageSource => Helpers.ResourceHelper.GetImageSource("icon_fingerprint.png");
    public ImageSource LoginImageSource => Helpers.ResourceHelper.LogoImageSource;
    public ImageSource ShowHidePasswordImageSource
    {
        get => showHidePasswordImageSource;
        set => SetProperty(ref showHidePasswordImageSource, value);
    }
    private ImageSource showHidePasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_hide_password.png");

    /// <summary>
    /// Defaults to IfAllowed, so without a query parameter the prompt may appear on startup.
    /// </summary>
    private ShowFingerprintOnStartupEnum ShowFingerprintOnStartup = ShowFingerprintOnStartupEnum.IfAllowed;

    public LoginViewModel()
    {
        email = new ValidatableString(true);
        password = new ValidatableString(true);
        AddValidations();
    }

    public ValidatableString Email
    {
        get => email;
        set => SetProperty(ref email, value);
    }

    public ValidatableString Password
    {
        get => password;
        set => SetProperty(ref password, value);
    }

    public ICommand SignInCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await SignInWithCredentialsAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }
    
    public ICommand SignInWithFingerprintCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await SignInWithFingerprintAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand RegisterCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await RegisterAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }
    
    public ICommand PasswordForgottenCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await PasswordForgottenAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ValidateEmailCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    ValidateEmail();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ValidatePasswordCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    ValidatePassword();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ShowVersionCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await ConfigurationService.DisplayVersionAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    /// <summary>
    /// A null value falls back to "1" (IfAllowed), and "0" gives No. A non-numeric string makes
    /// int.Parse throw. Any other number, such as "2", casts to an unnamed value that is not
    /// IfAllowed, so no prompt appears.
    /// </summary>
    public string ShowFingerprintOnStartupParam
    {
        set => ShowFingerprintOnStartup = (ShowFingerprintOnStartupEnum)int.Parse(value ?? ((int)ShowFingerprintOnStartupEnum.IfAllowed).ToString());
    }

    public async Task InitializeAsync()
    {
        try
        {
            // Loaded here for prefilling; GetActivateFingerprintInformationAsync and
            // SignInWithFingerprintAsync each load it again themselves.
            var savedUserInfo = await AuthentificationService.GetSavedConnectedUserInfoAsync();
            // With no saved user the email field is emptied; the password field is cleared in
            // every case.
            Email.Value = savedUserInfo == null ? string.Empty : savedUserInfo.Login;
            Password.Value = string.Empty;

            // Fingerprint sign-in needs a stored user, whose login and password are reused, and
            // the setting turned on. The && skips the settings lookup when there is no saved user.
            IsFingerprintAvailable = savedUserInfo != null && await UserSettingsService.IsFingerprintEnabledAsync();

            // The hint text is only computed when the fingerprint button is unavailable; otherwise
            // it keeps its previous value.
            if (!IsFingerprintAvailable)
                ActivateFingerprintInformation = await GetActivateFingerprintInformationAsync();

            if (ShowFingerprintOnStartup == ShowFingerprintOnStartupEnum.IfAllowed)
            {
                // The prompt is queued on the main thread and runs after InitializeAsync has
                // returned, not inside it.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The startup-prompt setting is read only when fingerprint sign-in is
                    // available.
                    var showFingerprintOnStartUp = IsFingerprintAvailable && await UserSettingsService.IsFingerprintShownOnStartupAsync();
                    if (showFingerprintOnStartUp)
                        await SignInWithFingerprintAsync();
                });
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    }

    /// <summary>
    /// Picks a hint about enabling fingerprint sign-in. With no saved user and a sensor that is
    /// available, it returns the message that fingerprint can be used after connecting. With a
    /// saved user but no enrolled fingerprint, it returns the not-configured message. Every other
    /// combination returns null.
    /// </summary>
    private async Task<string> GetActivateFingerprintInformationAsync()
    {
        var lastConnectedUserInfo = await AuthentificationService.GetSavedConnectedUserInfoAsync();

        var resultFingerprint = await CrossFingerprint.Current.GetAvailabilityAsync(false);

        if (lastConnectedUserInfo == null)
        {
            if (resultFingerprint == FingerprintAvailability.Available)
                return Resources_Strings.Login_FingerprintAvailabilityAfterConnexion;

            return null;
        }

        if (resultFingerprint == FingerprintAvailability.NoFingerprint)
            return Resources_Strings.Login_FingerprintNotConfigured;

        return null;
    }

    private async Task SignInWithCredentialsAsync()
    {
        // Both fields are validated before the check, so each shows its own error, while the
        // snackbar reports the failure as a whole.
        if (!ValidateEmailPassword())
        {
            DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
            return;
        }

        await SignInAsync(email.Value, password.Value, false);
    }

    private async Task SignInWithFingerprintAsync()
    {
        // The stored login and password are what get sent after a successful biometric check;
        // without a saved user there is nothing to sign in with, so it throws.
        var lastConnectedUserInfo = await AuthentificationService.GetSavedConnectedUserInfoAsync();

        if (lastConnectedUserInfo == null)
            throw new Exception(Resources_Strings.Login_FingerprintNoUserConnectedPreviously);

        var request = new AuthenticationRequestConfiguration(Resources_Strings.Login_FingerprintTitle, Resources_Strings.Login_FingerprintDescription);

        var result = await CrossFingerprint.Current.AuthenticateAsync(request);

        // When authentication does not succeed, the method returns without a message or
        // navigation.
        if (result.Authenticated)
            await SignInAsync(lastConnectedUserInfo.Login, lastConnectedUserInfo.Password, true);
    }

    /// <summary>
    /// Shared by both sign-in paths. It returns false when the availability call fails, when the
    /// connection is refused, or on an exception. It returns true whenever the server reports
    /// Available, and it moves on to the CGU validation step only if LoginAsync also succeeds.
    /// </summary>
    private async Task<bool> SignInAsync(string login, string password, bool isFingerprint)
    {
        // IsBusy is reset in finally, so every return path and every exception clear it.
        IsBusy = true;

        try
        {
            // Sends the platform name and the app build string for the server's connection check.
            var allowConnectionResponse = await WebService.CheckAPIAvailabilityAsync(Microsoft.Maui.Devices.DeviceInfo.Platform.ToString(), Microsoft.Maui.ApplicationModel.AppInfo.BuildString);

            if (!allowConnectionResponse.Success)
            {
                WebService.HandleCommonResponseErrors(allowConnectionResponse);
                return false;
            }

            var allowConnection = allowConnectionResponse.Result;

            // Codes are compared by their database code. Maintenance gets its own popup, and any
            // other non-Available code is treated as update required.
            if (allowConnection.AllowConnectionCode == AllowConnexionEnum.Available.GetDbCode())
            {
                if (await AuthentificationService.LoginAsync(login, password, isFingerprint))
                    await StartupService.NavigateAfterLogin_Step1CguValidation();

                return true;
            }

            string titlePopup;
            string messagePopup;
            string okButtonText;

            if (allowConnection.AllowConnectionCode == AllowConnexionEnum.Maintenance.GetDbCode())
            {
                titlePopup = Resources_Strings.AllowConnexion_MaintenanceTitle;
                messagePopup = Resources_Strings.AllowConnexion_MaintenanceLabel;
                // The maintenance popup gets an empty button text, while the update case supplies
                // an action label; both receive the store redirect URL.
                okButtonText = string.Empty;
                await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync($"PopupMaintenance");
            }
            else
            {
                titlePopup = Resources_Strings.AllowConnexion_UpdateRequiredTitle;
                messagePopup = Resources_Strings.AllowConnexion_UpdateRequiredLabel;
                okButtonText = Resources_Strings.AllowConnexion_UpdateRequiredAction;
                await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync($"PopupUpdateRequired");
            }

            await NavigationService.PushPopupAsync(new Views._PopUpAllowConnectionView(titlePopup, messagePopup, allowConnection.StoreUrlRediction, okButtonText));

            return false;
        }
        catch (Exception ex)
        {
            // Errors are handled here and reported as false, so the calling command's own catch is
            // not reached for them.
            await ExceptionService.HandleExceptionAsync(ex);
            return false;
        }
        finally
        {
            IsBusy = false;
        }
    }

    private bool ValidateEmailPassword()
    {
        // Both calls run before combining; a single && expression would skip the password check
        // after an invalid email, and both fields would not show their errors.
        bool isValidEmail = ValidateEmail();
        bool isValidPassword = ValidatePassword();

        return isValidEmail && isValidPassword;
    }

    private bool ValidateEmail()
    {
        return email.Validate();
    }

    private bool ValidatePassword()
    {
        return password.Validate();
    }

    private void AddValidations()
    {
        // Each factory builds a fresh LoginRequest holding only the current value of one field, so
        // the rule checks that member's annotations at validation time rather than at setup.
        Func<ValidationContext> emailValidationContextObject = () =>
        {
            var loginRequest = new LoginRequest() { Email = email.Value };
            var context = new ValidationContext(loginRequest) { MemberName = nameof(loginRequest.Email) };
            return context;
        };

        Func<ValidationContext> passwordValidationContextObject = () =>
        {
            var loginRequest = new LoginRequest() { Password = password.Value };
            var context = new ValidationContext(loginRequest) { MemberName = nameof(loginRequest.Password) };
            return context;
        };

        email.Validations.Add(new DataAnnotationValidationRule<string>(emailValidationContextObject));
        password.Validations.Add(new DataAnnotationValidationRule<string>(passwordValidationContextObject));
    }

    private class LoginParameter
    {
        public string Login { get; set; }
    }

    private async Task RegisterAsync()
    {
        // The // prefix makes Shell treat the route as absolute, replacing the current navigation
        // stack.
        await NavigationService.GoToAsync($"//{nameof(Views.Authentication.RegisterPage)}");
    }

    private async Task PasswordForgottenAsync()
    {
        await NavigationService.GoToAsync($"//{nameof(Views.Authentication.ForgotPasswordPage)}");
    }
}
