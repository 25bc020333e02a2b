using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts an image in base 64 to an ImageSource.
/// </summary>
public class StringBase64ToImageSourceConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-string values reach the helper as null.
        return ImageHelper.Base64ToImageSource(value as string);
    }
}
