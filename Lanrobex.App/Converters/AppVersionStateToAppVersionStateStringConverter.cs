/*
 * Turns a bound AppVersionState into the value GetDbCode gives for its AppVersionStateEnum. Any
 * other value, null included, yields null.
 */
using Lanrobex.App.Services.AppVersion;
using Lanrobex.Domain.Enum;
using System.Globalization;

namespace Lanrobex.App.Converters;

public class AppVersionStateToAppVersionStateStringConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is AppVersionState appVersionState)
            return appVersionState.AppVersionStateEnum.GetDbCode();
        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
