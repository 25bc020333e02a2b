/*
 * Downloads an image from a URL with a new HttpClient and converts the bytes to a MAUI ImageSource
 * through ImageHelper. The client uses the handler that WebServiceBase builds from the configured
 * AcceptInvalidCertificates flag. Any exception during the download or the conversion yields null
 * instead of propagating.
 */
using Lanrobex.App.Helpers;
using Microsoft.Maui.Controls;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.WebService;

public class WebServiceUrlImageSource : WebServiceBase, IWebServiceUrlImageSource
{
    public async Task<ImageSource> GetUrlImageSource(string url)
    {
        try
        {
            // The handler comes from GetHttpHandler, given the configuration flag that controls
            // acceptance of invalid certificates. A new client is created on each call.
            var client = new HttpClient(GetHttpHandler(configurationService.GetStaticAppConfiguration().AcceptInvalidCertificates));
            // GetByteArrayAsync throws on a non-success status. ConfigureAwait(false) means the
            // conversion below can run off the caller's captured context.
            var result = await client.GetByteArrayAsync(url).ConfigureAwait(false);
            return ImageHelper.ByteArrayToImageSource(result);
        }
        catch
        {
            // Failures of every kind, including a malformed URL, a network error, an error status
            // or a failed conversion, reach the caller only as a null image source.
            return null;
        }
    }
}
