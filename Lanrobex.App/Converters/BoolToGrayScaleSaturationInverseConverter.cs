using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Saturation of an image: 1 (colours) when true, 0 (grey scale) when false.
/// </summary>
public class BoolToGrayScaleSaturationInverseConverter : ConverterBase
{
    /// <summary>
    /// Null or a value that is not a bool gives 0, so the image shows in grey.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? 1d : 0d;
    }
}
