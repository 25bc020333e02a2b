using System.Globalization;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts the expanded state to the collapse (expanded) or expand icon.
/// </summary>
public class BoolExpandCollapseToIconConverter : ConverterBase
{
    /// <summary>
    /// Null or a value that is not a bool counts as collapsed and gives expand_more.png.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return ResourceHelper.GetImageSource(value is bool b && b ? "expand_less.png" : "expand_more.png");
    }
}
