/*
 * Backs the password-reset page, which receives a user id and a token through navigation query
 * parameters. The user enters the new password twice, and each field is checked by data-annotation
 * rules built from request types. ResetPasswordAsync sends both values with the token to
 * AuthentificationService and switches the page into a success or failure state through IsSuccess,
 * IsFailed and their messages. Separate commands toggle the visibility flag and icon of each
 * password field, and another returns to the login screen.
 */
using Lanrobex.App.Services.Validations;
using Lanrobex.Application.Requests.Account;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Authentication;

/// <summary>
/// Shell navigation assigns the query values to these setter-only properties, which store them in
/// UserId and Token for the request.
/// </summary>
[QueryProperty(nameof(UserIdParam), nameof(UserIdParam))]
[QueryProperty(nameof(TokenParam), nameof(TokenParam))]
public class ResetPasswordViewModel : ViewModelBase
{
    bool isSuccess;
    public bool IsSuccess { get => isSuccess; set => SetProperty(ref isSuccess, value); }

    bool isFailed;
    public bool IsFailed { get => isFailed; set => SetProperty(ref isFailed, value); }

    string successMessage = string.Empty;
    public string SuccessMessage { get => successMessage; set => SetProperty(ref successMessage, value); }

    string errorMessage = string.Empty;
    public string ErrorMessage { get => errorMessage; set => SetProperty(ref errorMessage, value); }

    public Guid UserId { get; set; }
    /// <summary>
    /// Guid.Parse throws a FormatException when the query value is not a valid GUID.
    /// </summary>
    public string UserIdParam { set => UserId = Guid.Parse(value); }

    public string Token { get; set; }
    public string TokenParam { set => Token = value; }


    ValidatableString password;
    public ValidatableString Password { get => password; set => SetProperty(ref password, value); }

    ValidatableString confirmPassword;
    public ValidatableString ConfirmPassword { get => confirmPassword; set => SetProperty(ref confirmPassword, value); }

    bool showHidePassword = false;
    public bool ShowHidePassword
    {
        get => showHidePassword;
        set => SetProperty(ref showHidePassword, value);
    }

    bool showHideConfirmPassword = false;
    public bool ShowHideConfirmPassword
    {
        get => showHideConfirmPassword;
        set => SetProperty(ref showHideConfirmPassword, value);
    }

    /// <summary>
    /// Starts with the same icon that InitializeAsync's true flag pairs with in the toggle
    /// commands.
    /// </summary>
    ImageSource showHidePasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_show_password.png");
    public ImageSource ShowHidePasswordImageSource
    {
        get => showHidePasswordImageSource;
        set => SetProperty(ref showHidePasswordImageSource, value);
    }

    ImageSource showHideConfirmPasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_show_password.png");
    public ImageSource ShowHideConfirmPasswordImageSource
    {
        get => showHideConfirmPasswordImageSource;
        set => SetProperty(ref showHideConfirmPasswordImageSource, value);
    }
    public ResetPasswordViewModel()
    {
        password = new ValidatableString();
        confirmPassword = new ValidatableString();
        AddValidations();
    }
    public ICommand ResetPasswordCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await ResetPasswordAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Lets a single field be validated on its own, separate from submission.
    /// </summary>
    public ICommand ValidatePasswordCommand => new AsyncRelayCommand(async () =>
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

    public ICommand ValidateConfirmPasswordCommand => new AsyncRelayCommand(async () =>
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

    /// <summary>
    /// The flag is flipped first and the icon is then chosen from its new value: true pairs with
    /// icon_show_password and false with icon_hide_password.
    /// </summary>
    public ICommand ShowHidePasswordCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ShowHidePassword = !ShowHidePassword;
            if (ShowHidePassword)
                ShowHidePasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_show_password.png");
            else
                ShowHidePasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_hide_password.png");
        }
        catch(Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ShowHideConfirmPasswordCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ShowHideConfirmPassword = !ShowHideConfirmPassword;
            if (ShowHideConfirmPassword)
                ShowHideConfirmPasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_show_password.png");
            else
                ShowHideConfirmPasswordImageSource = Helpers.ResourceHelper.GetImageSource("icon_hide_password.png");
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    private async Task<bool> ResetPasswordAsync()
    {
        // The || short-circuits, so when the password fails, the confirmation is not validated and
        // only the first field's errors are shown.
        if (!ValidatePassword() || !ValidateConfirmPassword())
        {
            DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
            return false;
        }
        IsBusy = true;
        try
        {
            // No origin organisation is sent, and RequestOrigin takes its enum default.
            ResetPasswordRequest request = new()
            {
                Password = password.Value,
                ConfirmPassword = confirmPassword.Value,
                Token = Token,
                UserId = UserId,
                OriginOrganisationId = null,
                RequestOrigin = default,
            };

            var result = await AuthentificationService.ResetPasswordAsync(request);
            if (result.Succeeded)
            {
                SuccessMessage = Resources_Strings.ResetPassword_SuccessMessage;
                IsSuccess = true;
            }
            else
            {
                // Falls back to a generic message when the server returns none.
                ErrorMessage = result.Message ?? Resources_Strings.Register_UnknownError;
                IsFailed = true;
            }

            return result.Succeeded;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
            return false;
        }
        finally { IsBusy = false; }
    }

    private bool ValidatePassword()
    {
        return password.Validate();

    }


    private bool ValidateConfirmPassword()
    {
        return confirmPassword.Validate();

    }

    private void AddValidations()
    {
        Func<ValidationContext> contextFactoryPassword = () => {
            ValidationContext context = new ValidationContext(new ResetPasswordRequest() { Password = Password.Value });
            context.MemberName = nameof(ResetPasswordRequest.Password);
            return context;
        };
        // Both values go into the RegisterRequest instance so that rules on its ConfirmPassword
        // member, which validate against that whole object, can read the password too.
        Func<ValidationContext> contextFactoryConfirm = () => {
            ValidationContext context = new ValidationContext(new RegisterRequest() { Password = Password.Value, ConfirmPassword = ConfirmPassword.Value });
            context.MemberName = nameof(RegisterRequest.ConfirmPassword);
            return context;
        };
        password.Validations.Add(new DataAnnotationValidationRule<string>(contextFactoryPassword));
        confirmPassword.Validations.Add(new DataAnnotationValidationRule<string>(contextFactoryConfirm));
    }

    #region initialization

    /// <summary>
    /// Only sets the two visibility flags; the icons keep their initial values.
    /// </summary>
    public Task InitializeAsync()
    {
        ShowHidePassword = true;
        ShowHideConfirmPassword = true;
        return Task.CompletedTask;
    }


    #endregion
    #region navigation

    private async Task GoToConnectionAsync()
    {
        await NavigationService.GoToLoginWithoutFingerprintAsync();
    }

    public ICommand GoToConnectionCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            await GoToConnectionAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally { IsBusy = false; }
    });
    #endregion
}
