using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts the IsNeutered value (true, false, unknown) to its label.
/// </summary>
public class IsNeuteredToLabelConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            true => Resources_Strings.FieldLabel_Dogs_IsNeutered_True,
            false => Resources_Strings.FieldLabel_Dogs_IsNeutered_False,
            _ => Resources_Strings.FieldLabel_Dogs_IsNeutered_Indeterminate,
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
