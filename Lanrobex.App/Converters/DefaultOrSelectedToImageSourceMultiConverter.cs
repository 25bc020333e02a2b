using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Image of an avatar: a check when selected, else the image.
/// </summary>
public class DefaultOrSelectedToImageSourceMultiConverter : MultiConverterBase
{
    /// <summary>
    /// values[0] is the image and values[1] the IsSelected flag. The binding order must match.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var imageSource = values?.Length > 0 ? values[0] as ImageSource : null;
        var isSelected = values?.Length > 1 && values[1] is bool selected && selected;
        // The check image takes precedence. With neither, the result is null.
        return isSelected ? ResourceHelper.GetImageSource("check.png") : imageSource;
    }
}
