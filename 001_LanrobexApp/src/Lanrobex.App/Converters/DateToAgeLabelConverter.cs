using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a birth date to the age label.
/// </summary>
public class DateToAgeLabelConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var birthDate = value as DateTime?;
        return birthDate.HasValue ? birthDate.ToAgeLabel(DateTime.Today) : string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
