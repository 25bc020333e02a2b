using System.Globalization;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a date to its short date text.
/// </summary>
public class DateToStringConverter : ConverterBase
{
    /// <summary>
    /// A non-DateTime value, including a null DateTime?, gives null.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is DateTime date ? date.ToDateString() : null;
    }
}
