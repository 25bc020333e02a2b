using System.Collections;
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Label of an import category: its name and the count of its items.
/// </summary>
public class ImportCategoryLabelMultiConverter : MultiConverterBase
{
    /// <summary>
    /// For example, "Dogs" with three items gives "Dogs (3)". A non-enumerable second value counts
    /// 0.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var key = values?.Length > 0 ? values[0]?.ToString() : null;
        var count = values?.Length > 1 && values[1] is IEnumerable items ? items.Cast<object>().Count() : 0;
        return $"{key} ({count})";
    }
}
