using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a date to its full date and time text.
/// </summary>
public class DateToStringFullConverter : ConverterBase
{
    /// <summary>
    /// "f" is the long date with short time in the binding culture.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is DateTime date ? date.ToString("f", culture) : null;
    }
}
