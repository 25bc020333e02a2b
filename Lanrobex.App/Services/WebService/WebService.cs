/*
 * Maps each identity, account, configuration, payment and sync operation to one endpoint under the
 * configured WebServiceURL and hands it to the GET, POST or DELETE helpers of WebServiceBase. Each
 * method reads the static configuration again on every call, builds the URL from it, and leaves
 * headers and the saved JWT token to the base class. Most methods return an HttpResponse, so a
 * reply of 400, 401 or 500 comes back as an unsuccessful object, while any other failure status
 * throws a plain Exception from the base class. UpdateOrganisationAsync and PushOnServerAsync use
 * PostAsync instead, which also throws HttpResponseErrorException on 400, 401 or 500.
 */
using Lanrobex.App.Models.Configuration;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Requests.Payment;
using Lanrobex.Application.Requests.Sync;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Payment;
using Lanrobex.Application.Responses.Sync;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;


namespace Lanrobex.App.Services.WebService
{
    /// <summary>
    /// Holds no state of its own; configurationService is set by the WebServiceBase constructor,
    /// which resolves it from IoC.
    /// </summary>
    public class WebService : WebServiceBase, IWebService
    {
        #region Public methods

        /// <summary>
        /// platform and buildCode are placed into the path as given, without escaping, and the
        /// AllowConnexionDto is deserialized from the body only when the status is a success.
        /// </summary>
        public async Task<HttpResponse<AllowConnexionDto?>> CheckAPIAvailabilityAsync(string platform, string buildCode)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/ServiceStatus/CheckAvailability/{platform}/{buildCode}";
            return await GetWithResponseAsync<AllowConnexionDto?>(url);
        }

        /// <summary>
        /// LoginRequest is serialized to JSON by ToStringContent. Because PostWithResponseAsync
        /// passes no login, the client sends a Bearer header only when a JWT token is already
        /// saved, and never sends Basic credentials.
        /// </summary>
        public async Task<HttpResponse<ConnectedUserDto?>> LoginAsync(LoginRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/Login";
            return await PostWithResponseAsync<ConnectedUserDto?>(url, request);
        }

        public async Task<HttpResponse<ServerAppConfigurationDto?>> GetServerAppConfigurationAsync()
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Configuration/GetServerAppConfiguration";
            return await GetWithResponseAsync<ServerAppConfigurationDto?>(url);
        }

        public async Task<HttpResponse<string?>> SendFirebaseNotificationTokenAsync(string token)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/TODO/firebaseNotificationToken";
            return await PostWithResponseAsync<string?>(url, token);
        }

        public async Task<HttpResponse<UserExistsDto?>> UserExistsByUserIdAsync(Guid userId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            // Format "D" writes the Guid as 32 hex digits grouped 8-4-4-4-12 with hyphens, for
            // example xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/UserExistsByUserId?userId={userId:D}";
            return await GetWithResponseAsync<UserExistsDto?>(url);
        }

        public async Task<HttpResponse<UserExistsDto?>> TrainerExistsByEmailAsync(string email)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/TrainerExistsByEmail?email={Uri.EscapeDataString(email ?? string.Empty)}";
            return await GetWithResponseAsync<UserExistsDto?>(url);
        }

        public async Task<HttpResponse<RegisterResultDto?>> RegisterAsync(RegisterRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/Register";
            return await PostWithResponseAsync<RegisterResultDto?>(url, request);
        }

        public async Task<HttpResponse<ResultDto?>> SendEmailValidationLinkAsync(SendEmailValidationLinkRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/SendEmailValidationLink";
            return await PostWithResponseAsync<ResultDto?>(url, request);
        }

        public async Task<HttpResponse<EmailValidatedResultDto?>> ValidateEmailAsync(ValidateEmailRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/ValidateEmail";
            return await PostWithResponseAsync<EmailValidatedResultDto?>(url, request);
        }

        public async Task<HttpResponse<ResultDto?>> SendPasswordResetLinkAsync(SendPasswordResetLinkRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/SendPasswordResetLink";
            return await PostWithResponseAsync<ResultDto?>(url, request);
        }

        public async Task<HttpResponse<ResetPasswordResultDto?>> ResetPasswordAsync(ResetPasswordRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/ResetPassword";
            return await PostWithResponseAsync<ResetPasswordResultDto?>(url, request);
        }

        public async Task<HttpResponse<AccountDto?>> GetAccountAsync(Guid userId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            // This is the same URL as DeleteAccountAsync; only the HTTP verb, GET here, differs
            // between the two calls.
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Account/{userId:D}";
            return await GetWithResponseAsync<AccountDto?>(url);
        }

        public async Task<HttpResponse<PaymentPortalResultDto?>> PaymentPortalRequestedAsync(PaymentPortalRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/PaymentPortal/PaymentPortalRequested";
            return await PostWithResponseAsync<PaymentPortalResultDto?>(url, request);
        }

        public async Task<HttpResponse<ResultDto?>> UpdateUserAsync(UpdateUserRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Account/User";
            // Updates go out as POST to the Account controller; the PUT helper of the base class
            // is not used.
            return await PostWithResponseAsync<ResultDto?>(url, request);
        }

        /// <summary>
        /// Returns the unwrapped ResultDto rather than an HttpResponse. PostAsync throws
        /// HttpResponseErrorException on 400, 401 or 500, so callers must catch it instead of
        /// checking Success.
        /// </summary>
        public async Task<ResultDto> UpdateOrganisationAsync(UpdateOrganisationRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Account/Organisation";
            return await PostAsync<ResultDto>(url, request);
        }

        public async Task<HttpResponse<ResultDto?>> DeleteAccountAsync(Guid userId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Account/{userId:D}";
            // DeleteWithResponseAsync builds its client with the saved JWT token, so the account
            // is named by userId in the path and the request carries that token.
            return await DeleteWithResponseAsync<ResultDto>(url);
        }

        /// <summary>
        /// SyncResponse is deserialized from the whole JSON body. A failure status other than 400,
        /// 401 or 500 throws instead of returning Success=false.
        /// </summary>
        public async Task<HttpResponse<SyncResponse?>> SyncWithServerAsync(SyncRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Sync";
            return await PostWithResponseAsync<SyncResponse?>(url, request);
        }

        /// <summary>
        /// Not async: the task from PostAsync is returned as is, so its errors, including
        /// HttpResponseErrorException, surface where the caller awaits it.
        /// </summary>
        public Task<ResultDto> PushOnServerAsync(PushRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Sync/Push";
            return PostAsync<ResultDto>(url, request);
        }

        public async Task<HttpResponse<PrepareLoginPasswordlessResponse?>> PrepareLoginPasswordlessOnlineAsync(PrepareLoginPasswordlessRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = $"{appConfigurationStatic.WebServiceURL}/v1/Identity/PrepareLoginPasswordless";
            return await PostWithResponseAsync<PrepareLoginPasswordlessResponse?>(url, request);
        }
        #endregion
    }
}
