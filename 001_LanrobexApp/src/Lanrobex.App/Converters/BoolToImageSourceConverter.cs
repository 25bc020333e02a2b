using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to the image TrueFileName or FalseFileName.
/// </summary>
public class BoolToImageSourceConverter : IValueConverter
{
    public string TrueFileName { get; set; }

    public string FalseFileName { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var fileName = value is bool b && b ? TrueFileName : FalseFileName;
        return string.IsNullOrEmpty(fileName) ? null : ResourceHelper.GetImageSource(fileName);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
