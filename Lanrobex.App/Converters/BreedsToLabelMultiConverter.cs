using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Joins the breed and the secondary breed.
/// </summary>
public class BreedsToLabelMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Null items and empty texts are skipped, so "A", null, "B" gives "A / B". A null array
        // gives an empty string.
        return string.Join(" / ", (values ?? []).Select(item => item?.ToString()).Where(item => !string.IsNullOrEmpty(item)));
    }
}
