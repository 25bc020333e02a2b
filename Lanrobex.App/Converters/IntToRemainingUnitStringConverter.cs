using System.Globalization;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a count of units to the remaining units text.
/// </summary>
public class IntToRemainingUnitStringConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
            return null;

        return string.Format(Resources_Strings.Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount, System.Convert.ToInt32(value));
    }
}
