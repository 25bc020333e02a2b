using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the requirement is Required or Optional (the field is shown).
/// </summary>
public class RequirementToRequiredOrOptionalConverter : ConverterBase
{
    /// <summary>
    /// This is not the exact inverse of the prohibited converter: null or a non-enum value gives
    /// false here as well.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is RequirementEnum requirement && requirement != RequirementEnum.Prohibited;
    }
}
