using System.Collections;
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a collection to its first element (e.g. the first validation error).
/// </summary>
public class CollectionToFirstElementConverter : ConverterBase
{
    /// <summary>
    /// An empty, null or non-enumerable value gives null. A string gives its first character.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is IEnumerable enumerable ? enumerable.Cast<object>().FirstOrDefault() : null;
    }
}
