/*
 * Lets Base64 text be turned into an image source through ImageHelper.
 */
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Extensions;

public static class ImageExtensions
{
    public static ImageSource Base64ToImageSource(this string imageBase64) => ImageHelper.Base64ToImageSource(imageBase64);
}
