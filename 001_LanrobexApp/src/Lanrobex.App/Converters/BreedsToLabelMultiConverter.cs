using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Joins the breed and the secondary breed.
/// </summary>
public class BreedsToLabelMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return string.Join(" / ", (values ?? []).Select(item => item?.ToString()).Where(item => !string.IsNullOrEmpty(item)));
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
