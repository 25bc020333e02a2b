using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Text colour of a past, current or future item.
/// </summary>
public class PastCurrentFutureEnumToForegroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            PastCurrentFutureEnum.Past => App.CurrentApp.GetColorFromRessource("TextColorSub"),
            PastCurrentFutureEnum.Current => App.CurrentApp.GetColorFromRessource("SuccessColor"),
            _ => App.CurrentApp.GetColorFromRessource("TextColor"),
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
