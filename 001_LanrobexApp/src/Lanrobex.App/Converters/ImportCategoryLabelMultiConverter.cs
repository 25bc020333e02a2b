using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Label of an import category: its name and the count of its items.
/// </summary>
public class ImportCategoryLabelMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var key = values?.Length > 0 ? values[0]?.ToString() : null;
        var count = values?.Length > 1 && values[1] is IEnumerable items ? items.Cast<object>().Count() : 0;
        return $"{key} ({count})";
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
