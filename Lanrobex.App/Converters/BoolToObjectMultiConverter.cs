using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Returns the second value when the first is true, else the third.
/// </summary>
public class BoolToObjectMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Fewer than three values gives null. A first value that is not a bool picks the third.
        if (values == null || values.Length < 3)
            return null;

        return values[0] is bool b && b ? values[1] : values[2];
    }
}
