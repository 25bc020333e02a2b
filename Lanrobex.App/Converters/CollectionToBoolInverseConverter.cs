using System.Collections;
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the collection is null or empty.
/// </summary>
public class CollectionToBoolInverseConverter : ConverterBase
{
    /// <summary>
    /// A null or non-enumerable value gives true. Any() reads only the first element.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(value is IEnumerable enumerable && enumerable.Cast<object>().Any());
    }
}
