using Lanrobex.App.Exceptions;
using Lanrobex.App.Models.Configuration;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Models;
using CommunityToolkit.Mvvm.Messaging;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.WebService
{
    public abstract class WebServiceBase
    {
        protected IConfigurationService configurationService;
        
        public WebServiceBase()
        {
            this.configurationService = IoC.Resolve<IConfigurationService>();
        }

        #region Private methods

        private async Task<HttpClient> BuildClientAsync(string? login = null, string? password = null, string? jwtToken = null)
        {
            var apiKeyHeader = @"APIKey";
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var httpHandler = GetHttpHandler(appConfigurationStatic.AcceptInvalidCertificates);
            var client = new HttpClient(httpHandler);
            client.DefaultRequestHeaders.Add(@"Accept-Language", Lanrobex.Application.Resources.Resources_Strings.CultureAcceptLanguage);
            client.DefaultRequestHeaders.Add(apiKeyHeader, appConfigurationStatic.WebServiceAPIKey);
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(@"application/json"));
            client.Timeout = new TimeSpan(0, 0, 0, 0,
                IoC.Resolve<IConfigurationService>().GetStaticAppConfiguration().HttpTimeOutDuration);
            if (string.IsNullOrEmpty(login))
            {
                jwtToken ??= (await IoC.Resolve<IAuthentificationService>().GetSavedConnectedUserInfoAsync())?.JwtToken;
                if (jwtToken != null)
                {
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwtToken);
                }
            }
            else
            {
                var credentials = string.Format("{0}:{1}", login, password);
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            }
            return client;
        }

        #endregion

        #region Protected methods

        protected static HttpClientHandler GetHttpHandler(bool acceptInvalidCertificates)
        {
            if (acceptInvalidCertificates)
            {
#if DEBUG
                var httpHandler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = (HttpRequestMessage o, X509Certificate2 cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors) =>
                    {
                        return true;
                    }
                };
                return httpHandler;
#else
                return new HttpClientHandler();
#endif
            }
            else
            {
                return new HttpClientHandler();
            }
        }

        #region Generic CRUD

        /// <summary>
        /// GET a resource from server and automaticly extract result from the response
        /// </summary>
        /// <typeparam name="T">Type of extracted result</typeparam>
        /// <param name="uriString">URI of the resource location</param>
        /// <returns>The result of the request provided by the server</returns>
        /// <exception cref="HttpResponseErrorException"></exception>
        public async Task<T?> GetAsync<T>(string uriString, string ?login = null, string? password = null, string? jwtToken = null)
        {
            var response = await GetWithResponseAsync<T?>(uriString, login, password, jwtToken);
            if (response.Success)
            {
                return response.Result;
            }
            else
            {
                throw new HttpResponseErrorException(response);
            }
        }

        /// <summary>
        /// GET a resource from server with additionnal information about what the server sent
        /// </summary>
        public async Task<HttpResponse<T?>> GetWithResponseAsync<T>(string uriString, string ?login = null, string? password = null, string? jwtToken = null)
        {
            using var client = await BuildClientAsync(login, password, jwtToken);
            var uri = new Uri(uriString);
            var responseServer = await client.GetAsync(uri);
            return await HandleResponseAsync<T>(responseServer);
        }

        /// <summary>
        /// DELETE a resource from server and automaticly extract result from the response
        /// </summary>
        /// <typeparam name="T">Type of extracted result</typeparam>
        /// <param name="uriString">URI of the resource location</param>
        /// <returns>The result of the request provided by the server</returns>
        /// <exception cref="HttpResponseErrorException"></exception>
        public async Task<T?> DeleteAsync<T>(string uriString)
        {
            var response = await DeleteWithResponseAsync<T?>(uriString);
            if (response.Success)
            {
                return response.Result;
            }
            else
            {
                throw new HttpResponseErrorException(response);
            }
        }

        /// <summary>
        /// DELETE a resource from server with additionnal information about what the server sent
        /// </summary>
        public async Task<HttpResponse<T?>> DeleteWithResponseAsync<T>(string uriString)
        {
            using var client = await BuildClientAsync();
            var uri = new Uri(uriString);
            var response = await client.DeleteAsync(uri);
            return await HandleResponseAsync<T?>(response);
        }

        /// <summary>
        /// POST a request to the server and automaticly extract result from the response
        /// </summary>
        /// <typeparam name="T">Type of extracted result</typeparam>
        /// <param name="uriString">URI of the resource location</param>
        /// <param name="request">The request to be sent to the server</param>
        /// <returns>The result of the request provided by the server</returns>
        /// <exception cref="HttpResponseErrorException"></exception>
        public async Task<T?> PostAsync<T>(string uriString, object? request)
        {
            var response = await PostWithResponseAsync<T>(uriString, request);
            if (response.Success)
            {
                return response.Result;
            }
            else
            {
                throw new HttpResponseErrorException(response);
            }
        }

        /// <summary>
        /// POST a request to the server with additionnal information about what the server sent
        /// </summary>
        public async Task<HttpResponse<T?>> PostWithResponseAsync<T>(string uriString, object? request)
        {
            using var client = await BuildClientAsync();
            var uri = new Uri(uriString);
            var response = await client.PostAsync(uri, ToStringContent(request));
            return await HandleResponseAsync<T?>(response);
        }

        /// <summary>
        /// PUT a request to the server and automaticly extract result from the response
        /// </summary>
        /// <typeparam name="T">Type of extracted result</typeparam>
        /// <param name="uriString">URI of the resource location</param>
        /// <param name="request">The request to be sent to the server</param>
        /// <returns>The result of the request provided by the server</returns>
        /// <exception cref="HttpResponseErrorException"></exception>
        public async Task<T?> PutAsync<T>(string uriString, object request)
        {
            var response = await PutWithResponseAsync<T>(uriString, request);
            if (response.Success)
            {
                return response.Result;
            }
            else
            {
                throw new HttpResponseErrorException(response);
            }
        }

        /// <summary>
        /// PUT a request to the server with additionnal information about what the server sent
        /// </summary>
        public async Task<HttpResponse<T?>> PutWithResponseAsync<T>(string uriString, object request)
        {
            using var client = await BuildClientAsync();
            var uri = new Uri(uriString);
            var response = await client.PutAsync(uri, ToStringContent(request));
            return await HandleResponseAsync<T?>(response);
        }

        #endregion

        private StringContent ToStringContent(object? request)
        {
            return new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
        }

        private async Task<HttpResponse<T?>> HandleResponseAsync<T>(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode == true)
            {
                string strResponse = await response.Content.ReadAsStringAsync();
                T? result = JsonConvert.DeserializeObject<T>(strResponse);
                var httpResponse = new HttpResponse<T?>()
                {
                    HttpStatusCode = response.StatusCode,
                    Result = result,
                    ServerError = null,
                    ServerErrorMessage = null,
                    Success = true,
                };
                return httpResponse;
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                var httpResponse = new HttpResponse<T?>()
                {
                    HttpStatusCode = response.StatusCode,
                    Result = default(T?),
                    ServerError = null,
                    ServerErrorMessage = null,
                    Success = false,
                };
                return httpResponse;
            }
            else if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                var strResponse = await response.Content.ReadAsStringAsync();
                var httpResponse = new HttpResponse<T?>()
                {
                    HttpStatusCode = response.StatusCode,
                    Result = default(T?),
                    ServerError = null,
                    ServerErrorMessage = strResponse,
                    Success = false,
                };
                return httpResponse;
            }
            else if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                var strResponse = await response.Content.ReadAsStringAsync();
#pragma warning disable IL2026 // Suppresses trim analysis warnings.
                var errorDto = JsonConvert.DeserializeObject<ErrorDto>(strResponse);
#pragma warning restore IL2026 // Suppresses trim analysis warnings.
                var httpResponse = new HttpResponse<T?>()
                {
                    HttpStatusCode = response.StatusCode,
                    Result = default(T?),
                    ServerError = errorDto,
                    ServerErrorMessage = errorDto?.Message ?? Lanrobex.Application.Resources.Resources_Strings.Error_BadRequest,
                    Success = false,
                };
                return httpResponse;
            }
            else
            {
                throw new Exception($"Communication exception. Web service call failed (Code'{response.StatusCode}', Message='{response.ReasonPhrase}')");
            }
        }

        public bool HandleCommonResponseErrors(HttpResponse response)
        {
            if (response.HttpStatusCode == HttpStatusCode.Unauthorized)
            {
                WeakReferenceMessenger.Default.Send(new UnauthorizedAccess());
                return true;
            }
            if (response.HttpStatusCode == HttpStatusCode.InternalServerError)
            {
                WeakReferenceMessenger.Default.Send(new ShowPopupError(new TitleMessageContent(Lanrobex.Application.Resources.Resources_Strings.Error_ServerError, response.ServerErrorMessage)));
                return true;
            }
            if (response.HttpStatusCode == HttpStatusCode.BadRequest)
            {
                WeakReferenceMessenger.Default.Send(new ShowPopupError(new TitleMessageContent(Lanrobex.Application.Resources.Resources_Strings.Error_BadRequest, response.ServerError?.Message)));
                return true;
            }
            return false;
        }

        public async Task<ResultDto> GetResponseResultAsync(HttpResponse response)
        {
            await Task.CompletedTask;

            if (response.Success)
            {
                return ResultDto.Success();
            }
            else if (response.HttpStatusCode == HttpStatusCode.Unauthorized)
            {
                return ResultDto.Fail(Lanrobex.Application.Resources.Resources_Strings.Generic_Unauthorized_PleaseLoginAgain, 1);
            }
            else if (response.HttpStatusCode == HttpStatusCode.InternalServerError)
            {
                return ResultDto.Fail(Lanrobex.Application.Resources.Resources_Strings.Error_ServerError + System.Environment.NewLine + response.ServerErrorMessage, 1);
            }
            else if (response.HttpStatusCode == HttpStatusCode.BadRequest)
            {
                return ResultDto.Fail(Lanrobex.Application.Resources.Resources_Strings.Error_BadRequest + System.Environment.NewLine + response.ServerError?.Message, 1);
            }
            else
            {
                return ResultDto.Fail(Lanrobex.Application.Resources.Resources_Strings.Error_OperationFailed, 1);
            }
        }


        #endregion
    }
}
