using System.Globalization;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts an end date to "ended since X days".
/// </summary>
public class DateToEndedSinceXDayStringConverter : ConverterBase
{
    /// <summary>
    /// Time of day is dropped on both sides. An end on the 10th viewed on the 13th gives 3. A
    /// future date gives a negative count.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not DateTime date)
            return null;

        return string.Format(Resources_Strings.Dashboard_ExpiredMembership_EndedSinceXDayFormat, (DateTime.Today - date.Date).Days);
    }
}
