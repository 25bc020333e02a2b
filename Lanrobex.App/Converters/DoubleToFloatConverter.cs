using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Multiplies the double by the parameter (ratio) and returns a float.
/// </summary>
public class DoubleToFloatConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var number = value == null ? 0 : System.Convert.ToDouble(value);
        // The ratio is parsed with the invariant culture. For example, 10 with "0.5" gives 5f.
        // Null means a ratio of 1.
        var ratio = parameter == null ? 1 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        return (float)(number * ratio);
    }
}
