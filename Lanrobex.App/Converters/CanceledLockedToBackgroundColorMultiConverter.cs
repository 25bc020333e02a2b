/*
 * Turns two booleans, values[0] as canceled and values[1] as locked, into a background colour
 * looked up by resource key.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of a reservation from IsCanceled and IsLocked.
/// </summary>
public class CanceledLockedToBackgroundColorMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // A missing, null or non-bool entry counts as false, so a short array falls back to the
        // white colour.
        var isCanceled = values != null && values.Length > 0 && values[0] is bool canceled && canceled;
        var isLocked = values != null && values.Length > 1 && values[1] is bool locked && locked;

        // Either flag alone is enough to select the disabled colour.
        return isCanceled || isLocked
            ? App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor")
            : App.CurrentApp.GetColorFromRessource("WhiteColor");
    }
}
