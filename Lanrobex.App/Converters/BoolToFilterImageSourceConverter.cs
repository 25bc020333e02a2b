using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Filter icon: filled when a filter is applied.
/// </summary>
public class BoolToFilterImageSourceConverter : ConverterBase
{
    /// <summary>
    /// Null or a value that is not a bool counts as no filter and gives filter.png.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return ResourceHelper.GetImageSource(value is bool b && b ? "filter_active.png" : "filter.png");
    }
}
