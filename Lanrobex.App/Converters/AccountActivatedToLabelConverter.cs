/*
 * Maps a bound AccountActivationStateEnum to the label its GetLabel extension gives. Any other
 * value, null included, yields null, so the binding shows nothing.
 */
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;
using System.Globalization;

namespace Lanrobex.App.Converters;

public class AccountActivatedToLabelConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is AccountActivationStateEnum accountActivationState)   
            return accountActivationState.GetLabel();       

        return null;
    }

    public object ConvertBack( object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

}
