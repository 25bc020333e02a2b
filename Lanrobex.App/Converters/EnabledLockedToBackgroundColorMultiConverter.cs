/*
 * Picks a background colour by resource key from values[0] as IsEnabled and values[1] as IsLocked.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of an item from IsEnabled and IsLocked.
/// </summary>
public class EnabledLockedToBackgroundColorMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var isEnabled = values != null && values.Length > 0 && values[0] is bool enabled && enabled;
        var isLocked = values != null && values.Length > 1 && values[1] is bool locked && locked;

        // Only enabled and unlocked gives white. A missing or non-bool IsEnabled counts as false,
        // so a null or empty array gives the disabled colour.
        return isEnabled && !isLocked
            ? App.CurrentApp.GetColorFromRessource("WhiteColor")
            : App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor");
    }
}
