/*
 * Turns a GenderEnum into its GetLabel text; any other value, null included, gives an empty string
 * when the parameter is "EmptyWhenNull", else null.
 */
using System.Globalization;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a GenderEnum to its label.
/// </summary>
public class GenderEnumToLabelConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is GenderEnum gender)
            return gender.GetLabel();

        return parameter as string == "EmptyWhenNull" ? string.Empty : null;
    }
}
