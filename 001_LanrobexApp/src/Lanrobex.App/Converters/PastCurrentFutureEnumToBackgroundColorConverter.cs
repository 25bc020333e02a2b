using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of a past, current or future item.
/// </summary>
public class PastCurrentFutureEnumToBackgroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            PastCurrentFutureEnum.Past => App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor"),
            PastCurrentFutureEnum.Current => App.CurrentApp.GetColorFromRessource("SuccessBackgroundColor"),
            _ => App.CurrentApp.GetColorFromRessource("WhiteColor"),
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
