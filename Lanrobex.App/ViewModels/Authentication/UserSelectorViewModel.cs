/*
 * Lets the connected user pick another user account to act as. InitializeAsync prefills the email
 * of a previously chosen user, if any, and shows the connected user's role. ValidateAsync looks up
 * a trainer by that email, records it as the connected-as user and continues the login flow at the
 * security step. GoBack returns to the login screen.
 */
using Lanrobex.Application.Extensions;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using System.Windows.Input;
namespace Lanrobex.App.ViewModels.Authentication;

public class UserSelectorViewModel : ViewModelBase
{
    string userEmail;
    public string UserEmail
    {
        get => userEmail;
        set => SetProperty(ref userEmail, value);
    }

    string textInfoAccount;
    public string TextInfoAccount
    {
        get => textInfoAccount;
        set => SetProperty(ref textInfoAccount, value);
    }
    public ICommand ValidateCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            await ValidateAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally { IsBusy = false; }
    });

    public ICommand GoBackCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await GoBack();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
    #region initialisation

    public UserSelectorViewModel() 
    { 
    
    }
    public async Task InitializeAsync()
    {
        try
        {
            DatabaseEntities.ConnectedUserInfo connectedUserInfo = await AuthentificationService.GetSavedConnectedUserInfoAsync();
            // Prefills only when a user other than the connected one was saved before; Guid.Empty
            // means none was.
            if (connectedUserInfo != null && connectedUserInfo.UserId != Guid.Empty && connectedUserInfo.UserId != connectedUserInfo.UserIdConnected) 
            { 
                var existsResult = await AuthentificationService.UserExistsByUserIdAsync(connectedUserInfo.UserId);
                if(existsResult.Exists) 
                    UserEmail = existsResult.EmailAccount;

            }
            TextInfoAccount = string.Format(Resources_Strings.UserSelector_ConnectedAsLabel,connectedUserInfo.Role.GetLabel());


        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    }
    #endregion

    /// <summary>
    /// On a match the connected-as user is updated before startup continues. Otherwise an alert is
    /// shown and the page stays open.
    /// </summary>
    private async Task ValidateAsync()
    {
        var existsResult = await AuthentificationService.TrainerExistsByEmailAsync(UserEmail);
        if (existsResult.Exists)
        {
            await AuthentificationService.UpdateConnectedAsUserAsync(existsResult.UserId);
            await StartupService.NavigateAfterLoginStep3_ShowSecurity();
        }
        else
        {
            await DialogService.ShowAlertAsync( Resources_Strings.UserSelector_UserDoesntExist, Resources_Strings.Generic_Error, Resources_Strings.Generic_OK);
        }
    }



    private async Task GoBack()
    {
        await NavigationService.GoToLoginWithoutFingerprintAsync();
    }
}
