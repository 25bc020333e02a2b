using System.Globalization;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts an end date to the count of days remaining.
/// </summary>
public class DateToRemainingDayStringConverter : ConverterBase
{
    /// <summary>
    /// Whole calendar days are counted: an end date tomorrow gives 1, today 0, and a past date a
    /// negative count.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not DateTime date)
            return null;

        return string.Format(Resources_Strings.Dashboard_ExpiringMembership_SerieLabelRemainingDayCount, (date.Date - DateTime.Today).Days);
    }
}
