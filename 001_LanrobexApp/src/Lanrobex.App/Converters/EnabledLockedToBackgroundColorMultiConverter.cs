using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of an item from IsEnabled and IsLocked.
/// </summary>
public class EnabledLockedToBackgroundColorMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var isEnabled = values != null && values.Length > 0 && values[0] is bool enabled && enabled;
        var isLocked = values != null && values.Length > 1 && values[1] is bool locked && locked;

        return isEnabled && !isLocked
            ? App.CurrentApp.GetColorFromRessource("WhiteColor")
            : App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor");
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
