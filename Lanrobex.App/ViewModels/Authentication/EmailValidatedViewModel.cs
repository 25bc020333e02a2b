/*
 * Handles the landing screen of an email-confirmation link. Shell navigation supplies a user id
 * and a token through the query setters, and InitializeAsync sends them to the authentication
 * service. The outcome sets either SuccessMessage with IsSuccess or ErrorMessage with IsFailed for
 * the view to show. Errors thrown during validation or during navigation go to the exception
 * service, and IsBusy covers both the validation run and the move to login.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Authentication;

/// <summary>
/// Shell assigns the matching query parameters to these write-only properties during navigation.
/// </summary>
[QueryProperty(nameof(UserIdParam), nameof(UserIdParam))]
[QueryProperty(nameof(TokenParam), nameof(TokenParam))]
public class EmailValidatedViewModel : ViewModelBase
{
    private string successMessage = string.Empty;
    private string errorMessage = string.Empty;

    private bool isSuccess;

    public bool IsSuccess
    {
        get => isSuccess;
        set => SetProperty(ref isSuccess, value);
    }

    private bool isFailed;

    public bool IsFailed
    {
        get => isFailed;
        set => SetProperty(ref isFailed, value);
    }

    public string SuccessMessage
    {
        get => successMessage;
        set => SetProperty(ref successMessage, value);
    }

    public string ErrorMessage
    {
        get => errorMessage;
        set => SetProperty(ref errorMessage, value);
    }

    public Guid UserId { get; set; }

    public string UserIdParam
    {
        set
        {
            // Guid.Parse throws on a null or malformed id, so a bad link fails while navigation
            // applies the query rather than during validation.
            this.UserId = Guid.Parse(value);
        }
    }

    public string Token { get; set; }

    public string TokenParam
    {
        set
        {
            this.Token = value;
        }
    }

    public EmailValidatedViewModel()
    {
    }

    public async Task InitializeAsync()
    {
        this.IsBusy = true;
        try
        {
            // Forces the rest of the method to run as a continuation, so the caller gets control
            // back before the service call starts.
            await Task.Yield();

            await ValidateTokenAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            this.IsBusy = false;
        }
    }

    private async Task ValidateTokenAsync()
    {
        // A link without a token is reported as failed without contacting the service; an empty
        // token still goes to the server.
        if (Token == null)
        {
            ErrorMessage = Resources_Strings.EmailValidated_TitleError + Environment.NewLine + Environment.NewLine + Resources_Strings.EmailValidated_DescriptionError;
            IsFailed = true;
            return;
        }

        var request = new ValidateEmailRequest(this.UserId, this.Token);
        var validationResult = await AuthentificationService.ValidateEmailAsync(request);

        // Only a Succeeded result shows the success text; any other result falls through to the
        // same error text as a missing token.
        if (validationResult.Succeeded)
        {
            SuccessMessage = Resources_Strings.EmailValidated_TitleValidated + Environment.NewLine + Environment.NewLine + Resources_Strings.EmailValidated_DescriptionValidated;
            IsSuccess = true;
            return;
        }

        ErrorMessage = Resources_Strings.EmailValidated_TitleError + Environment.NewLine + Environment.NewLine + Resources_Strings.EmailValidated_DescriptionError;
        IsFailed = true;
    }

    private async Task GoToConnectionAsync()
    {
        await this.NavigationService.GoToLoginWithoutFingerprintAsync();
    }

    public ICommand GoToConnectionCommand => new AsyncRelayCommand(async () =>
    {
        this.IsBusy = true;
        try
        {
            await GoToConnectionAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);

        }
        finally
        {
            this.IsBusy = false;
        }
    });
}
