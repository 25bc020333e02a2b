/*
 * Colours an item's text by time: secondary text for Past, success for Current, and the plain text
 * colour for Future or any other value, null included, all read from app resources.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Text colour of a past, current or future item.
/// </summary>
public class PastCurrentFutureEnumToForegroundColorConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            PastCurrentFutureEnum.Past => App.CurrentApp.GetColorFromRessource("TextColorSub"),
            PastCurrentFutureEnum.Current => App.CurrentApp.GetColorFromRessource("SuccessColor"),
            _ => App.CurrentApp.GetColorFromRessource("TextColor"),
        };
    }
}
