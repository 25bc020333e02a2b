using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a step number (starting at 1) to an index (starting at 0), and back.
/// </summary>
public class NumberToIndexConverter : IValueConverter
{
    /// <summary>
    /// A step of 1 gives index 0. Null gives index 0.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? 0 : System.Convert.ToInt32(value) - 1;
    }

    /// <summary>
    /// Index 0 gives step 1. Null gives step 1, so round trips stay consistent.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? 1 : System.Convert.ToInt32(value) + 1;
    }
}
