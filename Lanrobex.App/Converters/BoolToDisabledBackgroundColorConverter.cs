using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour: disabled background when true (locked), else the background colour.
/// </summary>
public class BoolToDisabledBackgroundColorConverter : ConverterBase
{
    /// <summary>
    /// Colours are looked up on every conversion. A value that is not a bool gives BackgroundColor.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b
            ? App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor")
            : App.CurrentApp.GetColorFromRessource("BackgroundColor");
    }
}
