using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the count is greater than zero.
/// </summary>
public class CountToBoolConverter : ConverterBase
{
    /// <summary>
    /// Null gives false. A fractional count is rounded first, so 0.4 gives false.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value != null && System.Convert.ToInt32(value) > 0;
    }
}
