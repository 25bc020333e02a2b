using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of the membership status badge.
/// </summary>
public class MembershipStatusToBadgeBackgroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MembershipStatusEnum.Ongoing => App.CurrentApp.GetColorFromRessource("SuccessBackgroundColor"),
            MembershipStatusEnum.Suspended => App.CurrentApp.GetColorFromRessource("WarningBackgroundColor"),
            MembershipStatusEnum.Completed => App.CurrentApp.GetColorFromRessource("ErrorBackgroundColor"),
            _ => App.CurrentApp.GetColorFromRessource("LightGrayColor"),
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
