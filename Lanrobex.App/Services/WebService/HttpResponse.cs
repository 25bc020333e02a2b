/*
 * Carries the outcome of one web service call as filled in by WebServiceBase from each HTTP reply:
 * the status code, a success flag, and either raw error text or a parsed error body, plus, in the
 * generic subclass, the typed Result.
 */
using Lanrobex.Application.Responses;
using System.Net;

namespace Lanrobex.App.Services.WebService
{
    /// <summary>
    /// Represent an object returned from web service api call
    /// </summary>
    public class HttpResponse
    {
        public HttpStatusCode HttpStatusCode { get; set; }
        /// <summary>
        /// True only for a success status; replies with 400, 401 or 500 set it to false and leave
        /// Result at its default.
        /// </summary>
        public bool Success { get; set; }
        public string? ServerErrorMessage { get; set; }
        public ErrorDto? ServerError { get; set; }

        /// <summary>
        /// Prefers ServerError: its Message, then one line per detail such as "- [Code=X] [Field=Y]
        /// [Message=Z]". ServerErrorMessage is used only when ServerError is null, and an empty
        /// string comes back when neither is set, as after a 401.
        /// </summary>
        public string? GetDetailledErrorMessage()
        {
            var errorBuilder = new System.Text.StringBuilder();
            if (ServerError != null)
            {
                if (!string.IsNullOrEmpty(ServerError.Message))
                {
                    errorBuilder.AppendLine(ServerError.Message);
                }
                if (ServerError.Details != null && ServerError.Details.Count > 0)
                {
                    foreach (var detail in ServerError.Details)
                    {
                        errorBuilder.AppendLine($@"- [Code={detail.Code}] [Field={detail.Field}]  [Message={detail.Message}]");
                    }
                }
            }
            else if (!string.IsNullOrEmpty(ServerErrorMessage))
            {
                errorBuilder.AppendLine(ServerErrorMessage);
            }
            return errorBuilder.ToString();
        }
    }

    /// <summary>
    /// Represent an object returned from web service api call with a result attached
    /// </summary>
    public class HttpResponse<T> : HttpResponse
    {
        public T? Result { get; set; }
    }
}
