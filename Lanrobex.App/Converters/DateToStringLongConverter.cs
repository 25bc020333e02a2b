using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a date to its long date text.
/// </summary>
public class DateToStringLongConverter : ConverterBase
{
    /// <summary>
    /// "D" is the long date without time, in the binding culture.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is DateTime date ? date.ToString("D", culture) : null;
    }
}
