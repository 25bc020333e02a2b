/*
 * Drives the forgot-password screen. InitializeAsync prefills Email with the saved login, and the
 * send command validates that field before asking the authentication service to mail a reset link.
 * Validation reuses the data annotations declared on SendPasswordResetLinkRequest by checking a
 * throwaway request built from the current input. The service result selects between
 * IsSentSuccessfully with SuccessMessage and IsError with ErrorMessage, and the back command
 * returns to the login screen without fingerprint.
 */
using Lanrobex.App.Services.Validations;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Authentication;

public class ForgotPasswordViewModel : ViewModelBase
{
    private bool isSentSuccessfully;

    public bool IsSentSuccessfully
    {
        get => isSentSuccessfully;
        set => SetProperty(ref isSentSuccessfully, value);
    }

    private bool isError;

    public bool IsError
    {
        get => isError;
        set => SetProperty(ref isError, value);
    }

    public string ErrorMessage
    {
        get => errorMessage;
        set => SetProperty(ref errorMessage, value);
    }

    public string SuccessMessage
    {
        get => successMessage;
        set => SetProperty(ref successMessage, value);
    }

    public async Task InitializeAsync()
    {
        ConnectedUserInfo userInfo = await this.AuthentificationService.GetSavedConnectedUserInfoAsync();

        // With no saved user the field starts empty rather than null.
        this.Email.Value = userInfo == null ? string.Empty : userInfo.Login;

        await Task.CompletedTask;
    }

    private string errorMessage = string.Empty;
    private string successMessage = string.Empty;

    public ForgotPasswordViewModel()
    {
        this.email = new ValidatableString(true, false);

        this.AddValidations();
    }

    private ValidatableString email;

    /// <summary>
    /// Login entered by the user.
    /// </summary>
    public ValidatableString Email
    {
        get => email;
        set => SetProperty(ref email, value);
    }

    public ICommand GoBackToLoginCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await GoBackToLoginAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// SendPasswordResetLinkAsync catches its own exceptions inside its try block, so this handler
    /// only sees ones thrown before it, such as by the validation call or the snackbar.
    /// </summary>
    public ICommand SendPasswordResetLinkCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await SendPasswordResetLinkAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    public ICommand ValidateEmailCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // The bool result is discarded here; only SendPasswordResetLinkAsync acts on it.
            ValidateEmail();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    private async Task<bool> SendPasswordResetLinkAsync()
    {
        // Invalid input stops here with a snackbar, before IsBusy is set, so nothing is sent and
        // the method returns false.
        if (!this.ValidateEmail())
        {
            this.DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
            return false;
        }

        this.IsBusy = true;
        try
        {
            SendPasswordResetLinkRequest request = new()
            {
                Email = this.email.Value,
                CaptchaToken = "CAPTCHA_TOKEN_PLACEHOLDER",
                RequestOrigin = RequestOriginEnum.MOBILE_LANROBEX,
                OriginOrganisationId = null,
            };

            ResultDto result = await this.AuthentificationService.SendPasswordResetLinkAsync(request);

            if (result.Succeeded)
            {
                this.IsSentSuccessfully = true;
                // Uses request.Email, the value actually sent, so the message names that address
                // even if the field is edited afterwards.
                this.SuccessMessage = string.Format(Resources_Strings.PasswordForgotten_SendSuccessMessageWithEmail, request.Email);
            }
            else
            {
                this.IsError = true;
                // A failed result without a message falls back to the generic error text.
                this.ErrorMessage = result.Message ?? Resources_Strings.Generic_ErrorMessage;
            }

            return result.Succeeded;
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
            return false;
        }
        finally
        {
            this.IsBusy = false;
        }
    }

    private bool ValidateEmail()
    {
        return this.email.Validate();
    }

    private void AddValidations()
    {
        // Runs at each validation, so the dummy request always carries the field's current value
        // rather than the one from construction time.
        Func<ValidationContext> getValidationContext = () =>
        {
            var dummy = new SendPasswordResetLinkRequest
            {
                Email = this.email.Value,
            };

            return new ValidationContext(dummy) { MemberName = nameof(dummy.Email) }; // Since we aren't binding to the real object, we must provide the property name manually.
        };

        this.email.Validations.Add(new DataAnnotationValidationRule<string>(getValidationContext));
    }

    private async Task GoBackToLoginAsync()
    {
        await this.NavigationService.GoToLoginWithoutFingerprintAsync();
    }
}
