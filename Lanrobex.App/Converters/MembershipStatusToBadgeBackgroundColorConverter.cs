/*
 * Picks a badge background from the app's colour resources by status: success for Ongoing, warning
 * for Suspended, error for Completed, light grey otherwise, null included; the foreground
 * converter uses the same three families, so text and fill stay matched.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of the membership status badge.
/// </summary>
public class MembershipStatusToBadgeBackgroundColorConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MembershipStatusEnum.Ongoing => App.CurrentApp.GetColorFromRessource("SuccessBackgroundColor"),
            MembershipStatusEnum.Suspended => App.CurrentApp.GetColorFromRessource("WarningBackgroundColor"),
            MembershipStatusEnum.Completed => App.CurrentApp.GetColorFromRessource("ErrorBackgroundColor"),
            _ => App.CurrentApp.GetColorFromRessource("LightGrayColor"),
        };
    }
}
