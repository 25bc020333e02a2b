/*
 * Colours an item's background from the app's resources by time: disabled for Past, success for
 * Current, and white for Future or any other value, null included.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of a past, current or future item.
/// </summary>
public class PastCurrentFutureEnumToBackgroundColorConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            PastCurrentFutureEnum.Past => App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor"),
            PastCurrentFutureEnum.Current => App.CurrentApp.GetColorFromRessource("SuccessBackgroundColor"),
            _ => App.CurrentApp.GetColorFromRessource("WhiteColor"),
        };
    }
}
