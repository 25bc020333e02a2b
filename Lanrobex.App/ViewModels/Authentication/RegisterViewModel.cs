/*
 * Drives the sign-up form, which has three validatable fields with data-annotation rules. Its
 * register command validates them, sends a RegisterRequest enriched with locale data and, on
 * success, navigates to the completion page with the new user's id. Failures reported by the
 * server appear in a popup, and exceptions go to ExceptionService. IsBusy covers only the network
 * call, not the local validation.
 */
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.Services;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Authentication;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Domain.Enum;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.App.ViewModels.Authentication;

public class RegisterViewModel : ViewModelBase
{
    /// <summary>
    /// AddValidations adds rules to these instances, so the constructor creates them before calling
    /// it.
    /// </summary>
    ValidatableString email;
    ValidatableString password;
    ValidatableString confirmPassword;

    public async Task InitializeAsync()
    {
        await Task.CompletedTask;
    }

    public RegisterViewModel()
    {
        email = new ValidatableString(true);
        password = new ValidatableString(true);
        confirmPassword = new ValidatableString(true);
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
    public ValidatableString ConfirmPassword
    {
        get => confirmPassword;
        set => SetProperty(ref confirmPassword, value);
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

    public ICommand ValidateConfirmPasswordCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    ValidateConfirmPassword();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    private async Task<bool> RegisterAsync()
    {
        // All three fields are validated before the result is checked, and nothing is sent when
        // any of them fails.
        if (!ValidateEmailPassword())
        {
            DialogService.ShowSnackBar(Application.Resources.Resources_Strings.Error_FieldsMissingOrInvalid);
            return false;
        }
        IsBusy = true;

        try
        {
            // Country and currency come from the device's current region; a French region, for
            // example, gives "FRA" and "EUR". The time zone id comes from the platform helper.
            var model = new RegisterRequest()
            {
                Email = email.Value,
                Password = password.Value,
                ConfirmPassword = confirmPassword.Value,
                CaptchaToken = "CAPTCHA_TOKEN_PLACEHOLDER",//Captcha
                TimeZoneId = Helpers.PlatformHelper.GetLocalTimeZoneId(),
                IsoCountryCode = System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName,
                IsoCurrencySymbol = System.Globalization.RegionInfo.CurrentRegion.ISOCurrencySymbol
            };

            var registerResult = await AuthentificationService.RegisterAsync(model);

            // A null result ends the attempt without any popup from this method.
            if (registerResult == null)
                return false;

            // A success without a UserId falls through to the error popup, which shows whatever
            // Message the result carries.
            if (registerResult.Succeeded)
            {
                if (registerResult.UserId != null)
                {
                    await OnRegisterSuccessfullAsync(registerResult.UserId.Value);
                    return true;
                }
            }

            await DialogService.ShowPopupErrorAsync(Application.Resources.Resources_Strings.Register_ErrorTitle, registerResult.Message, OnExceptionActionEnum.Nothing);
            return false;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
            return false;
        }
        finally
        {
            IsBusy = false;
        }
    }

    private async Task OnRegisterSuccessfullAsync(Guid userId)
    {
        // The id is formatted with "D" (32 hex digits in hyphenated 8-4-4-4-12 groups), which
        // RegisterCompletedViewModel.UserIdParam parses back with Guid.Parse.
        await NavigationService.GoToAsync($"//{nameof(RegisterCompletedPage)}?{nameof(RegisterCompletedViewModel.UserIdParam)}={userId:D}");
    }

    /// <summary>
    /// All three validations run before combining, so every invalid field is flagged at once rather
    /// than stopping at the first.
    /// </summary>
    private bool ValidateEmailPassword()
    {
        bool isValidEmail = ValidateEmail();
        bool isValidPassword = ValidatePassword();
        bool isValidConfirmPassword = ValidateConfirmPassword();

        return isValidEmail && isValidPassword && isValidConfirmPassword;
    }

    private bool ValidateEmail()
    {
        return email.Validate();
    }

    private bool ValidatePassword()
    {
        return password.Validate();
    }

    private bool ValidateConfirmPassword()
    {
        return confirmPassword.Validate();
    }

    /// <summary>
    /// Each factory builds a new RegisterRequest at validation time, holding the field's current
    /// value and naming the member whose annotations apply.
    /// </summary>
    private void AddValidations()
    {
        Func<ValidationContext> emailValidationContextObject = () =>
        {
            var registerRequest = new RegisterRequest() { Email = email.Value };
            var context = new ValidationContext(registerRequest) { MemberName = nameof(registerRequest.Email) };
            return context;
        };

        Func<ValidationContext> passwordValidationContextObject = () =>
        {
            var registerRequest = new RegisterRequest() { Password = password.Value };
            var context = new ValidationContext(registerRequest) { MemberName = nameof(registerRequest.Password) };
            return context;
        };

        Func<ValidationContext> confirmedPasswordValidationContextObject = () =>
        {
            // Password is copied in as well, so an annotation on ConfirmPassword that compares
            // against Password sees the current password rather than null.
            var registerRequest = new RegisterRequest() { Password = password.Value, ConfirmPassword = confirmPassword.Value };
            var context = new ValidationContext(registerRequest) { MemberName = nameof(registerRequest.ConfirmPassword) };
            return context;
        };

        email.Validations.Add(new DataAnnotationValidationRule<string>(emailValidationContextObject));
        password.Validations.Add(new DataAnnotationValidationRule<string>(passwordValidationContextObject));
        confirmPassword.Validations.Add(new DataAnnotationValidationRule<string>(confirmedPasswordValidationContextObject));
    }
}
