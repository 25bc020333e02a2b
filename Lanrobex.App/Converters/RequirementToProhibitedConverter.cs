/*
 * Gives true only for RequirementEnum.Prohibited; null and other types give false, so it
 * complements RequirementToRequiredOrOptionalConverter only for real requirement values.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the requirement is Prohibited.
/// </summary>
public class RequirementToProhibitedConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is RequirementEnum requirement && requirement == RequirementEnum.Prohibited;
    }
}
