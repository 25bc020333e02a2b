using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when any of the values is true.
/// </summary>
public class AnyTrueConverter : MultiConverterBase
{
    /// <summary>
    /// A null or empty array gives false. Only items that are true bools count.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return values != null && values.Any(item => item is bool b && b);
    }
}
