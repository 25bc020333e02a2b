using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a DateIntervalEnum to the chart axis interval type.
/// </summary>
public class DateIntervalTypeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            DateIntervalEnum.Week => Syncfusion.Maui.Charts.DateTimeIntervalType.Days,
            DateIntervalEnum.Month or DateIntervalEnum.Quarter or DateIntervalEnum.Year => Syncfusion.Maui.Charts.DateTimeIntervalType.Months,
            _ => Syncfusion.Maui.Charts.DateTimeIntervalType.Days,
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
