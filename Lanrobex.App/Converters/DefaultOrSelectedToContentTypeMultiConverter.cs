using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Content type of an avatar: a custom image when selected or when there is an image, else the default one.
/// </summary>
public class DefaultOrSelectedToContentTypeMultiConverter : MultiConverterBase
{
    /// <summary>
    /// values[0] is the image and values[1] the IsSelected flag. The binding order must match.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var imageSource = values?.Length > 0 ? values[0] as ImageSource : null;
        var isSelected = values?.Length > 1 && values[1] is bool selected && selected;
        // Custom is used when the item is selected or has an image. Otherwise the default avatar
        // is used.
        return isSelected || imageSource != null ? Syncfusion.Maui.Core.ContentType.Custom : Syncfusion.Maui.Core.ContentType.Default;
    }
}
