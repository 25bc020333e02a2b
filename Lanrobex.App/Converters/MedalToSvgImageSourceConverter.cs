/*
 * Maps Gold, Silver and Bronze to their SVG image through ResourceHelper.GetImageSource; any other
 * value, null included, gives null instead of an image.
 */
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a MedalEnum to its medal image.
/// </summary>
public class MedalToSvgImageSourceConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MedalEnum.Gold => ResourceHelper.GetImageSource("medal_gold.svg"),
            MedalEnum.Silver => ResourceHelper.GetImageSource("medal_silver.svg"),
            MedalEnum.Bronze => ResourceHelper.GetImageSource("medal_bronze.svg"),
            _ => null,
        };
    }
}
