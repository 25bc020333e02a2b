using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Strikes the text through when true.
/// </summary>
public class BoolToStrikethroughConverter : ConverterBase
{
    /// <summary>
    /// Anything but true, null included, gives no decoration.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? TextDecorations.Strikethrough : TextDecorations.None;
    }
}
