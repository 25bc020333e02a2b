using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a DateIntervalEnum to the chart axis interval (in units of the interval type).
/// </summary>
public class DateIntervalConverter : ConverterBase
{
    /// <summary>
    /// Week gives 7 days, Quarter 3 months, Year 12 months, and Month or anything else 1 unit.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Each step must stay in line with the unit chosen by DateIntervalTypeConverter.
        return value switch
        {
            DateIntervalEnum.Week => 7d,
            DateIntervalEnum.Quarter => 3d,
            DateIntervalEnum.Year => 12d,
            _ => 1d,
        };
    }
}
