/*
 * Maps a boolean to one of two image file names and loads the chosen file through ResourceHelper.
 */
using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to the image TrueFileName or FalseFileName.
/// </summary>
public class BoolToImageSourceConverter : ConverterBase
{
    public string TrueFileName { get; set; }

    public string FalseFileName { get; set; }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var fileName = value is bool b && b ? TrueFileName : FalseFileName;
        // A null or empty file name yields no image, and ResourceHelper is not called.
        return string.IsNullOrEmpty(fileName) ? null : ResourceHelper.GetImageSource(fileName);
    }
}
