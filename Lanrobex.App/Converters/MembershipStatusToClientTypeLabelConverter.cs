using System.Globalization;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a MembershipStatusEnum to its label as a client type.
/// </summary>
public class MembershipStatusToClientTypeLabelConverter : ConverterBase
{
    /// <summary>
    /// A null or non-MembershipStatusEnum value gives null.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is MembershipStatusEnum membershipStatus ? membershipStatus.GetLabelAsClientType() : null;
    }
}
