using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Text colour of the membership status badge.
/// </summary>
public class MembershipStatusToBadgeForegroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MembershipStatusEnum.Ongoing => App.CurrentApp.GetColorFromRessource("SuccessColor"),
            MembershipStatusEnum.Suspended => App.CurrentApp.GetColorFromRessource("WarningColor"),
            MembershipStatusEnum.Completed => App.CurrentApp.GetColorFromRessource("ErrorColor"),
            _ => App.CurrentApp.GetColorFromRessource("TextColorSub"),
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
