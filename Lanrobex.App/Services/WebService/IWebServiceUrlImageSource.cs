/*
 * Declares asynchronous loading of an ImageSource from a URL string.
 */
namespace Lanrobex.App.Services.WebService
{
    public interface IWebServiceUrlImageSource
    {
        Task<ImageSource> GetUrlImageSource(string url);
    }
}
