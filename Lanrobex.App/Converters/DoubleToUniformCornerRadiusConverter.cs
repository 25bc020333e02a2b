using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a double to a uniform CornerRadius.
/// </summary>
public class DoubleToUniformCornerRadiusConverter : ConverterBase
{
    /// <summary>
    /// Null gives a zero radius on all four corners.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return new CornerRadius(value == null ? 0 : System.Convert.ToDouble(value));
    }
}
