using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Content type of an avatar: a custom image when selected or when there is an image, else the default one.
/// </summary>
public class DefaultOrSelectedToContentTypeMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var imageSource = values?.Length > 0 ? values[0] as ImageSource : null;
        var isSelected = values?.Length > 1 && values[1] is bool selected && selected;
        return isSelected || imageSource != null ? Syncfusion.Maui.Core.ContentType.Custom : Syncfusion.Maui.Core.ContentType.Default;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
