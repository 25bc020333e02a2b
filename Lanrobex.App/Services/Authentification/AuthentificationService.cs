/*
 * Handles sign-in and account operations against the web service, and the single locally stored
 * ConnectedUserInfo record. LoginAsync sends the credentials and reports a refusal through
 * messenger popups, an alert or the common error handler. It rejects blocked and Client-role
 * accounts, saves the user record with its token, then fetches and saves the server configuration
 * and asks for a change notification. IsLoggedAsync depends on that saved record. LogoutAsync
 * resets the JWT through the DAO and sends OnLogoutCompleted. Most other methods forward a
 * request, pass any failure to HandleCommonResponseErrors and return the response result.
 */
using Lanrobex.App.Database;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.Application.Requests.Account;
using System.Net;
using Microsoft.Maui.Controls;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Models;
using Sentry;
using System.Diagnostics.CodeAnalysis;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Enum;
using Lanrobex.Application.Responses;
using Lanrobex.App.Services.Configuration;

namespace Lanrobex.App.Services.Authentification;

public class AuthentificationService : IAuthentificationService
{
    public IConnectivityService ConnectivityService => IoC.Resolve<IConnectivityService>();

    public AuthentificationService()
    {
    }

    /// <summary>
    /// Reads the DAO's single record; callers such as TryPrepareLoginPasswordlessOnlineAsync check
    /// the result for null.
    /// </summary>
    public async Task<ConnectedUserInfo> GetSavedConnectedUserInfoAsync()
    {
        ConnectedUserInfoDao dao = new();
        return await dao.GetSingletonAsync();
    }

    /// <summary>
    /// Returns the id only when it is non-null and not Guid.Empty; otherwise it throws a plain
    /// Exception instead of returning a default.
    /// </summary>
    public Guid AssertUserId(Guid? userId)
    {
        if (userId != null && userId != Guid.Empty)
        {
            return userId.Value;
        }
        throw new Exception("Error : Cannot retrieve userId of connected user.");
    }

    public async Task<bool> IsLoggedAsync()
    {
        ConnectedUserInfoDao dao = new();
        var userConnectedInfo = await dao.GetSingletonAsync();
        // All three conditions are required, so a record that has a token but an empty UserId
        // counts as logged out.
        return userConnectedInfo != null && userConnectedInfo.UserId != Guid.Empty && !string.IsNullOrEmpty(userConnectedInfo.JwtToken);
    }

    /// <summary>
    /// Returns false for every refused case and true once the user record is saved, even if the
    /// configuration fetch afterwards fails. isFingerprint only changes the popup text on a 401.
    /// </summary>
    public async Task<bool> LoginAsync(string login, string password, bool isFingerprint)
    {
        LoginRequest request = new()
        {
            Email = login,
            Password = password,
            OriginOrganisationId = null,
            RequestOrigin = RequestOriginEnum.MOBILE_LANROBEX
        };

        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.LoginAsync(request);
        if (!response.Success)
        {
            // A 401 gets a credentials popup, and any other failure goes to the shared handler;
            // both paths return false.
            if (response.HttpStatusCode == HttpStatusCode.Unauthorized)
            {
                if (isFingerprint)
                {
                    TitleMessageContent titleMessageContent = new(Resources_Strings.Login_ConnexionRefused, Resources_Strings.Login_FingerprintFailedWithProbability);
                    WeakReferenceMessenger.Default.Send(new ShowPopupError(titleMessageContent));
                }
                else
                {
                    TitleMessageContent titleMessageContent = new(Resources_Strings.Login_ConnexionRefused, Resources_Strings.Login_Validation_Failed);
                    WeakReferenceMessenger.Default.Send(new ShowPopupError(titleMessageContent));                    
                }
            }
            else
            {
                webService.HandleCommonResponseErrors(response);
            }
            return false;
        }

        // A successful response with a null Result throws instead of returning false.
        var connectedUser = response.Result ?? throw new ApplicationException(Resources_Strings.Generic_NullResult);

        // Check if user is blocked
        if (connectedUser.Token == JwtTokenSpecialValueEnum.USR_BLOCKED.GetDbCode())
        {
            await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(Resources_Strings.Login_ConnexionRefused, Resources_Strings.Login_AccountBlocked, Resources_Strings.Generic_OK);
            return false;
        }

        // Check if customer connected with a Dog Trainer account, which is not allowed
        if (connectedUser.Role == RoleEnum.Client)
        {
            // The account is refused before anything is saved locally, so no record is written for
            // a Client-role account.
            TitleMessageContent titleMessageContent = new(Resources_Strings.Login_ConnexionRefused, Resources_Strings.Login_AppForDogTrainer);
            WeakReferenceMessenger.Default.Send(new ShowPopupBadRole(titleMessageContent));
            return false;
        }

        // Save ConnectedUserInfo
        ConnectedUserInfoDao userInfoDao = new();
        // Reusing the existing record's Id makes InsertOrReplaceAsync replace the single row
        // instead of adding another.
        var currentConnectedUser = await GetSavedConnectedUserInfoAsync();
        // UserIdConnected is always the account that signed in, while UserId is the user the app
        // acts as. A Trainer always acts as itself. For other roles, a re-login by the same
        // account keeps the UserId chosen earlier through UpdateConnectedAsUserAsync. Example:
        // account A acting as B signs in again and keeps B, while account C signs in as C. The
        // password is stored as typed.
        var success = await userInfoDao.InsertOrReplaceAsync(new ConnectedUserInfo
        {
            Id = currentConnectedUser != null ? currentConnectedUser.Id : Guid.NewGuid(),
            Login = request.Email,
            Password = request.Password,
            JwtToken = connectedUser.Token,
            UserIdConnected = connectedUser.UserId,
            UserId = connectedUser.Role == RoleEnum.Trainer ? connectedUser.UserId : (currentConnectedUser != null && currentConnectedUser.UserIdConnected == connectedUser.UserId ? currentConnectedUser.UserId : connectedUser.UserId),
            Role = connectedUser.Role
        });
        if (!success)
        {
            throw new ApplicationException("Error while saving data locally");
        }

        // Retrieve ServerAppConfiguration
        IConfigurationService configurationService = IoC.Resolve<IConfigurationService>();
        // A configuration failure is only reported; the login still succeeds.
        var responseConfiguration = await webService.GetServerAppConfigurationAsync();
        if (responseConfiguration.Success)
        {
            ServerAppConfigurationDto serverAppConfigurationDto = responseConfiguration.Result;
            await configurationService.SaveServerAppConfigurationAsync(serverAppConfigurationDto);
            // The configuration is saved before the notification, so a listener such as
            // AppVersionService reads the new values.
            await configurationService.NotifyServerAppConfigurationChanged();
        }
        else
        {
            webService.HandleCommonResponseErrors(responseConfiguration);
        }

        return true;
    }

    public async Task LogoutAsync()
    {
        ConnectedUserInfoDao userInfoDao = new();
        await userInfoDao.ReinitializeCurrentUserJWT();
        // The message is sent only after the DAO call completes.
        WeakReferenceMessenger.Default.Send(new OnLogoutCompleted());
    }

    public async Task<UserExistsDto> UserExistsByUserIdAsync(Guid userId)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.UserExistsByUserIdAsync(userId);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        // On failure, the error is handled and Result is still returned as is; the same pattern
        // applies to the similar methods below.
        return response.Result;
    }

    public async Task<UserExistsDto> TrainerExistsByEmailAsync(string email)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.TrainerExistsByEmailAsync(email);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        return response.Result;
    }

    /// <summary>
    /// Changes only UserId, so the app acts as another user while UserIdConnected keeps the
    /// signed-in account. A saved record must exist.
    /// </summary>
    public async Task<bool> UpdateConnectedAsUserAsync(Guid userId)
    {
        var connectedUserInfo = await GetSavedConnectedUserInfoAsync();
        connectedUserInfo.UserId = userId;
        ConnectedUserInfoDao userInfoDao = new();
        return await userInfoDao.InsertOrReplaceAsync(connectedUserInfo);
    }

    public async Task<RegisterResultDto?> RegisterAsync(RegisterRequest request)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.RegisterAsync(request);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
            // Failure returns null instead of the response's Result.
            return null;
        }
        return response?.Result;
    }

    public async Task<bool> SendEmailValidationLinkAsync(SendEmailValidationLinkRequest request)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.SendEmailValidationLinkAsync(request);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        // The caller gets only the success flag; the error details have already gone to the shared
        // handler.
        return response.Success;
    }

    public async Task<EmailValidatedResultDto> ValidateEmailAsync(ValidateEmailRequest request)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.ValidateEmailAsync(request);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        return response.Result;
    }

    public async Task<ResultDto> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.SendPasswordResetLinkAsync(request);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        return response.Result;
    }

    public async Task<ResetPasswordResultDto> ResetPasswordAsync(ResetPasswordRequest request)
    {
        IWebService webService = IoC.Resolve<IWebService>();
        var response = await webService.ResetPasswordAsync(request);
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
        }
        return response.Result;
    }

    /// <summary>
    /// Returns null when there is no saved user, the device is offline, or the call fails. The
    /// request uses UserIdConnected, the signed-in account, not the UserId the app acts as.
    /// </summary>
    public async Task<PrepareLoginPasswordlessResponse?> TryPrepareLoginPasswordlessOnlineAsync()
    {
        ConnectedUserInfo connectedUserInfo = await GetSavedConnectedUserInfoAsync();
        if (connectedUserInfo == null)
        {
            return null;
        }

        if (!ConnectivityService.IsDeviceOnline())
        {
            return null;
        }

        IWebService webService = IoC.Resolve<IWebService>();
        HttpResponse<PrepareLoginPasswordlessResponse> response = await webService.PrepareLoginPasswordlessOnlineAsync(new PrepareLoginPasswordlessRequest(connectedUserInfo.UserIdConnected));
        if (!response.Success)
        {
            webService.HandleCommonResponseErrors(response);
            return null;
        }

        return response.Result;
    }


    public async Task<SentryUser> GetSentryConnectedUserAsync()
    {
        // Resolves the service through the container instead of using this instance.
        ConnectedUserInfo connectedUserInfo = await IoC.Resolve<IAuthentificationService>().GetSavedConnectedUserInfoAsync();
        // Without a saved record, all three fields use placeholder text. Otherwise Id is the
        // acted-as UserId in hyphenated "D" format, not UserIdConnected.
        var id = connectedUserInfo == null ? "Not Connected" : connectedUserInfo.UserId.ToString("D");
        var login = connectedUserInfo == null ? "Not Connected" : connectedUserInfo.Login;
        var roleStr = connectedUserInfo == null ? "Not connected" : connectedUserInfo.Role.GetDbCode();

        return new SentryUser
        {
            Id = id,
            Username = login,
            Other = new Dictionary<string, string>
            {
                { "UserRole", roleStr }
            }
        };
    }
}
