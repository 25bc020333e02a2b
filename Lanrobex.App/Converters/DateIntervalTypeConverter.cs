/*
 * Maps a DateIntervalEnum to a chart DateTimeIntervalType: Days for Week, and Months for Month,
 * Quarter and Year.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a DateIntervalEnum to the chart axis interval type.
/// </summary>
public class DateIntervalTypeConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Any other value, including null, falls back to Days.
        return value switch
        {
            DateIntervalEnum.Week => Syncfusion.Maui.Charts.DateTimeIntervalType.Days,
            DateIntervalEnum.Month or DateIntervalEnum.Quarter or DateIntervalEnum.Year => Syncfusion.Maui.Charts.DateTimeIntervalType.Months,
            _ => Syncfusion.Maui.Charts.DateTimeIntervalType.Days,
        };
    }
}
