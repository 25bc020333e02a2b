using System.Globalization;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts the IsNeutered value (true, false, unknown) to its label.
/// </summary>
public class IsNeuteredToLabelConverter : ConverterBase
{
    /// <summary>
    /// Null or any non-bool value gives the Indeterminate label.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            true => Resources_Strings.FieldLabel_Dogs_IsNeutered_True,
            false => Resources_Strings.FieldLabel_Dogs_IsNeutered_False,
            _ => Resources_Strings.FieldLabel_Dogs_IsNeutered_Indeterminate,
        };
    }
}
