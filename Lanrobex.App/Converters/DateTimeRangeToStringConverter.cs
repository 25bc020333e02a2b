using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a date time range to its text.
/// </summary>
public class DateTimeRangeToStringConverter : ConverterBase
{
    /// <summary>
    /// Null gives null. Otherwise the text is whatever the value's own ToString returns.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value?.ToString();
    }
}
