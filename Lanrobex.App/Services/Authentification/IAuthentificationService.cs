using Lanrobex.App.DatabaseEntities;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;

namespace Lanrobex.App.Services.Authentification;

/// <summary>
/// Represents an authentication service.
/// </summary>
public interface IAuthentificationService
{
    /// <summary>
    /// Retrieves the saved connected user information.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains the saved connected user information.</returns>
    Task<ConnectedUserInfo> GetSavedConnectedUserInfoAsync();

    /// <summary>
    /// Asserts that the specified user ID is valid.
    /// </summary>
    /// <param name="userId">The user ID to assert.</param>
    /// <returns>The validated user ID.</returns>
    Guid AssertUserId(Guid? userId);

    /// <summary>
    /// Checks if the user is logged asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating if the user is logged.</returns>
    Task<bool> IsLoggedAsync();

    /// <summary>
    ///Checks if a user exists by their user ID.
    ///</summary>
    ///<param name="userId">The user ID to check.</param>
    ///<returns>The result containing information about whether the user exists and their email.</returns>
    Task<UserExistsDto> UserExistsByUserIdAsync(Guid userId);

    /// <summary>
    ///Checks if a trainer exists by their email address.
    ///</summary>
    ///<param name="email">The email address of the trainer to check.</param>
    ///<returns>The result containing information about whether the trainer exists.</returns>
    Task<UserExistsDto> TrainerExistsByEmailAsync(string email);

    /// <summary>
    /// Authenticates the user with the given login and password.
    /// </summary>
    /// <param name="login">The login of the user.</param>
    /// <param name="password">The password of the user.</param>
    /// <param name="isFingerprint">A boolean indicating if the user is using fingerprint authentication.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating if the login succeeded.</returns>
    Task<bool> LoginAsync(string login, string password, bool isFingerprint);

    /// <summary>
    /// Logs out the user asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous logout operation.</returns>
    Task LogoutAsync();

    /// <summary>
    /// Updates the connected user asynchronously.
    /// </summary>
    /// <param name="userId">The ID of the user.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating if the connected user was updated.</returns>
    Task<bool> UpdateConnectedAsUserAsync(Guid userId);

    /// <summary>
    /// Registers a new user asynchronously.
    /// </summary>
    /// <param name="registerRequest">The registration request.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the registration result.</returns>
    Task<RegisterResultDto> RegisterAsync(RegisterRequest registerRequest);

    /// <summary>
    /// Sends the email validation link to the specified email address.
    /// </summary>
    /// <param name="sendRequest">The request containing the email address.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating whether the email validation link was sent successfully.</returns>
    Task<bool> SendEmailValidationLinkAsync(SendEmailValidationLinkRequest sendRequest);

    /// <summary>
    /// Validates the email asynchronously.
    /// </summary>
    /// <param name="request">The request to validate the email.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the email validation result.</returns>
    Task<EmailValidatedResultDto> ValidateEmailAsync(ValidateEmailRequest request);

    /// <summary>
    /// Sends a password reset link to the specified email address.
    /// </summary>
    /// <param name="request">The request containing the email address.</param>
    /// <returns>The result of the operation.</returns>
    Task<ResultDto> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request);

    /// <summary>
    /// Resets the password asynchronously.
    /// </summary>
    /// <param name="request">The reset password request.</param>
    /// <returns>The result DTO containing the outcome of the operation.</returns>
    Task<ResetPasswordResultDto> ResetPasswordAsync(ResetPasswordRequest request);

    /// <summary>
    /// Attempts to prepare the login process online asynchronously.
    /// </summary>
    /// <returns>A response indicating the result of the login preparation.</returns>
    Task<PrepareLoginPasswordlessResponse> TryPrepareLoginPasswordlessOnlineAsync();

    /// <summary>
    /// Gets the Sentry user asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains the Sentry user.</returns>
    Task<Sentry.SentryUser> GetSentryConnectedUserAsync();
}
