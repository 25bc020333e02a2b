/*
 * Builds image sources from Base64 text or bytes; null or empty input gives null. Each stream
 * request gets a new MemoryStream over the same bytes.
 */
namespace Lanrobex.App.Helpers;

public static class ImageHelper
{
    public static ImageSource Base64ToImageSource(string imageBase64)
    {
        if (string.IsNullOrEmpty(imageBase64)) { return null; }

        return ByteArrayToImageSource(Convert.FromBase64String(imageBase64));
    }

    public static ImageSource ByteArrayToImageSource(byte[] bytes)
    {
        if (bytes is null) { return null; }

        return ImageSource.FromStream(() => new MemoryStream(bytes));
    }
}
