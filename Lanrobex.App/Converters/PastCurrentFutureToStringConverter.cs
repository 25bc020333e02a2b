/*
 * Same mapping as PastCurrentFutureEnumToLabelConverter: GetLabel for a PastCurrentFutureEnum and
 * null for anything else, so either name can be used in a view.
 */
using System.Globalization;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a PastCurrentFutureEnum to its label.
/// </summary>
public class PastCurrentFutureToStringConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is PastCurrentFutureEnum pastCurrentFuture ? pastCurrentFuture.GetLabel() : null;
    }
}
