using Lanrobex.App.Services.WebService;

namespace Lanrobex.App.Exceptions;

/// <summary>
/// Thrown by the web service helpers when a call did not succeed; carries the response (status, server error).
/// </summary>
public class HttpResponseErrorException : Exception
{
    public HttpResponse HttpResponse { get; }

    /// <summary>
    /// httpResponse may be null; the message and HttpResponse are then null too, with no exception
    /// thrown here.
    /// </summary>
    public HttpResponseErrorException(HttpResponse httpResponse)
        : base(httpResponse?.GetDetailledErrorMessage())
    {
        HttpResponse = httpResponse;
    }
}
