using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the string is not null or empty.
/// </summary>
public class IsStringNotNullOrEmptyConverter : ConverterBase
{
    /// <summary>
    /// Any value is tested through its ToString. Whitespace-only text gives true.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !string.IsNullOrEmpty(value?.ToString());
    }
}
