using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a MedalEnum to its medal image.
/// </summary>
public class MedalToSvgImageSourceConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MedalEnum.Gold => ResourceHelper.GetImageSource("medal_gold.svg"),
            MedalEnum.Silver => ResourceHelper.GetImageSource("medal_silver.svg"),
            MedalEnum.Bronze => ResourceHelper.GetImageSource("medal_bronze.svg"),
            _ => null,
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
