using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Image of a client item: a check when selected, else the client image.
/// </summary>
public class ClientToImageSourceMultiConverter : MultiConverterBase
{
    /// <summary>
    /// values[0] is the IsSelected flag; a missing, null or non-bool value shows the client image.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var isSelected = values != null && values.Length > 0 && values[0] is bool selected && selected;
        return isSelected ? ResourceHelper.GetImageSource("check.png") : ResourceHelper.GetClientImageSource();
    }
}
