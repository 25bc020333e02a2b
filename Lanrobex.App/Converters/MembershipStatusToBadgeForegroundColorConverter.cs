/*
 * Picks the badge text colour from the app's colour resources: success, warning and error colours
 * for Ongoing, Suspended and Completed, and the secondary text colour for any other value, null
 * included.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Text colour of the membership status badge.
/// </summary>
public class MembershipStatusToBadgeForegroundColorConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MembershipStatusEnum.Ongoing => App.CurrentApp.GetColorFromRessource("SuccessColor"),
            MembershipStatusEnum.Suspended => App.CurrentApp.GetColorFromRessource("WarningColor"),
            MembershipStatusEnum.Completed => App.CurrentApp.GetColorFromRessource("ErrorColor"),
            _ => App.CurrentApp.GetColorFromRessource("TextColorSub"),
        };
    }
}
