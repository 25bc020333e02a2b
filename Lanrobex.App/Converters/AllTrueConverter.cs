using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when all the values are true.
/// </summary>
public class AllTrueConverter : MultiConverterBase
{
    /// <summary>
    /// A null array gives false and an empty array gives true. Items that are not bools count as
    /// false.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return values != null && values.All(item => item is bool b && b);
    }
}
