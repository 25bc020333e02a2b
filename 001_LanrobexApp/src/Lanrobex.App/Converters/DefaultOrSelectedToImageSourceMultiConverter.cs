using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Image of an avatar: a check when selected, else the image.
/// </summary>
public class DefaultOrSelectedToImageSourceMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var imageSource = values?.Length > 0 ? values[0] as ImageSource : null;
        var isSelected = values?.Length > 1 && values[1] is bool selected && selected;
        return isSelected ? ResourceHelper.GetImageSource("check.png") : imageSource;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
