using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Responses.Payment;
using Lanrobex.Application.Requests.Payment;
using Lanrobex.Application.Responses.Sync;
using Lanrobex.Application.Requests.Sync;

namespace Lanrobex.App.Services.WebService
{
    public interface IWebService
    {
        Task<HttpResponse<ConnectedUserDto>> LoginAsync(LoginRequest request);
        Task<HttpResponse<ServerAppConfigurationDto>> GetServerAppConfigurationAsync();
        /// <summary>
        /// The token is sent as a string, and the response payload is a string as well.
        /// </summary>
        Task<HttpResponse<string>> SendFirebaseNotificationTokenAsync(string token);
        /// <summary>
        /// Platform and build code are passed as plain strings, and the answer comes back as an
        /// AllowConnexionDto.
        /// </summary>
        Task<HttpResponse<AllowConnexionDto>> CheckAPIAvailabilityAsync(string platform, string buildCode);
        Task<HttpResponse<ResultDto>> DeleteAccountAsync(Guid userId);
        /// <summary>
        /// This looks up by user id, and TrainerExistsByEmailAsync looks up by email. Both return
        /// UserExistsDto.
        /// </summary>
        Task<HttpResponse<UserExistsDto>> UserExistsByUserIdAsync(Guid userId);
        Task<HttpResponse<UserExistsDto>> TrainerExistsByEmailAsync(string email);
        /// <summary>
        /// Takes the non-generic HttpResponse and reports its outcome only as a bool.
        /// </summary>
        bool HandleCommonResponseErrors(HttpResponse response);
        /// <summary>
        /// Opens a connection to the server in order to register the user</summary>
        /// <param name="request">Registration request info</param>
        /// Authorization is turned off on the server side.
        Task<HttpResponse<RegisterResultDto>> RegisterAsync(RegisterRequest request);
        /// <summary>
        /// Sends the email validation link to the server.
        /// </summary>
        /// <param name="sendRequest">Requests with Email and Organisation as criterias</param>
        Task<HttpResponse<ResultDto>> SendEmailValidationLinkAsync(SendEmailValidationLinkRequest sendRequest);
        /// <summary>
        /// Validate the email with the user email and the password
        /// </summary>
        /// <param name="request">Email and password as criterias</param>
        /// Authorization is turned off on the server side.
        Task<HttpResponse<EmailValidatedResultDto>> ValidateEmailAsync(ValidateEmailRequest request);
        /// <summary>
        /// Sends the password reset link to the server.
        /// </summary>
        /// <param name="request">Requests with Email and Organisation as criterias</param>
        /// Authorization is turned off on the server side.
        Task<HttpResponse<ResultDto>> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request);
        /// <summary>
        /// Call the payment portal page of the API server
        /// </summary>
        /// <param name="request">Contains the user or partner email to check the user existence and its Google ID</param>
        /// Authorization is turned off on the server side.
        Task<HttpResponse<PaymentPortalResultDto>> PaymentPortalRequestedAsync(PaymentPortalRequest request);

        /// <summary>
        /// Resets the password on the server.
        /// </summary>
        /// <param name="request">The password, the token and the userId</param>
        /// Authorization is turned off on the server side.
        Task<HttpResponse<ResetPasswordResultDto>> ResetPasswordAsync(ResetPasswordRequest request);

        /// <summary>
        /// Get an account from the userId.
        /// </summary>
        /// <param name="userId">The current userId of the user</param>
        Task<HttpResponse<AccountDto>> GetAccountAsync(Guid userId);

        /// <summary>
        /// Updates the user from the account modifications made. A trainer can update a client account not yet linked to anybody.
        /// </summary>
        /// <param name="request">Modification info</param>
        Task<HttpResponse<ResultDto>> UpdateUserAsync(UpdateUserRequest request);
        /// <summary>
        /// Returns a ResultDto directly rather than wrapped in HttpResponse, unlike most members
        /// here.
        /// </summary>
        Task<ResultDto> UpdateOrganisationAsync(UpdateOrganisationRequest request);
        /// <summary>
        /// Sync returns an HttpResponse carrying a SyncResponse, while the push call below returns
        /// only a ResultDto.
        /// </summary>
        Task<HttpResponse<SyncResponse>> SyncWithServerAsync(SyncRequest request);
        Task<ResultDto> PushOnServerAsync(PushRequest request);

        /// <summary>
        /// Used when email is known but not the password. 
        /// If success, then the server sends the admin the email code of the user ; and also returns the email code back in the response message, though the user must not see it.
        /// </summary>
        Task<HttpResponse<PrepareLoginPasswordlessResponse>> PrepareLoginPasswordlessOnlineAsync(PrepareLoginPasswordlessRequest request);
        /// <summary>
        /// Produces a ResultDto from an HttpResponse, the same type that UpdateOrganisationAsync
        /// and PushOnServerAsync return.
        /// </summary>
        Task<ResultDto> GetResponseResultAsync(HttpResponse response);
    }
}
