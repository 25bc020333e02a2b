/*
 * Backs the page shown after registration, letting the user return to login or request another
 * email validation link. The account id arrives as a query parameter, and SendAgainAsync sends it
 * in the request, then sets one of two flags the view can bind to.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views;
using Lanrobex.Application.Requests.Account;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Authentication;

[QueryProperty(nameof(UserIdParam), nameof(UserIdParam))]
public class RegisterCompletedViewModel : ViewModelBase
{
  /// <summary>
  /// Each send attempt sets one of these flags to true; nothing here sets either back to false.
  /// </summary>
  public bool sendSuccess;
  public bool sendFailed;
  public bool SendSuccess
  {
    get
    {
      return sendSuccess;
    }
    set
    {
      sendSuccess = value;
      OnPropertyChanged(nameof(SendSuccess));
    }
  }

  public bool SendFailed
  {
    get
    {
      return sendFailed;
    }
    set
    {
      sendFailed = value;
      OnPropertyChanged(nameof(SendFailed));
    }
  }

  public Guid UserId { get; set; }

  public string UserIdParam
  {
    set
    {
      // Expects a GUID string such as the "D" format that RegisterViewModel puts in the route;
      // Guid.Parse throws on a null or malformed value.
      UserId = Guid.Parse(value);
    }
  }

  internal async Task InitializeAsync()
  {
    await Task.CompletedTask;
  }

  public ICommand GoBackToLoginCommand
  {
    get
    {
      return new AsyncRelayCommand(async () =>
      {
        try
        {
          await GoBackToLoginAsync();
        }
        catch (Exception ex)
        {
          await ExceptionService.HandleExceptionAsync(ex);
        }
      });
    }
  }
  public ICommand SendAgainCommand
  {
    get
    {
      return new AsyncRelayCommand(async () =>
      {
        try
        {
          await SendAgainAsync();
        }
        catch (Exception ex)
        {
          await ExceptionService.HandleExceptionAsync(ex);
        }
      });
    }
  }

  /// <summary>
  /// The result of SendEmailValidationLinkAsync alone decides which flag is raised; an exception
  /// sets neither flag and goes to ExceptionService through SendAgainCommand.
  /// </summary>
  private async Task SendAgainAsync()
  {
    var model = new SendEmailValidationLinkRequest
    {
      UserId = UserId
    };
    if (await AuthentificationService.SendEmailValidationLinkAsync(model))
      SendSuccess = true;
    else
      SendFailed = true;
  }

  private async Task GoBackToLoginAsync()
  {
    await NavigationService.GoToLoginWithoutFingerprintAsync();
  }
}
