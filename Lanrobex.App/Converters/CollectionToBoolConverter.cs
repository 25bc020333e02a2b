using System.Collections;
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the collection has at least one element.
/// </summary>
public class CollectionToBoolConverter : ConverterBase
{
    /// <summary>
    /// A null or non-enumerable value gives false. Any() reads only the first element.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A string is IEnumerable too, so a non-empty string gives true.
        return value is IEnumerable enumerable && enumerable.Cast<object>().Any();
    }
}
