using System.Globalization;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a birth date to the age label.
/// </summary>
public class DateToAgeLabelConverter : ConverterBase
{
    /// <summary>
    /// A non-DateTime value gives empty text. The age is taken against today, so it updates only on
    /// rebinding.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var birthDate = value as DateTime?;
        return birthDate.HasValue ? birthDate.ToAgeLabel(DateTime.Today) : string.Empty;
    }
}
