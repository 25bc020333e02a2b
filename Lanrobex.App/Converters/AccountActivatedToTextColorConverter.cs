/*
 * Binding converter that picks a text color for an account activation state. Activated uses the
 * SecondaryColor resource, while NotActivated and CannotActivate both use TextColorSub. Any
 * non-enum value gives null.
 */
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Lanrobex.App.Converters;

public class AccountActivatedToTextColorConverter : IValueConverter
{
    /// <summary>
    /// Both colors are looked up once, when the converter instance is constructed, so the app
    /// resources must already be available at that point.
    /// </summary>
    private Color? activatedColor = App.CurrentApp.GetColorFromRessource("SecondaryColor");
    private Color? notActivatedColor = App.CurrentApp.GetColorFromRessource("TextColorSub");

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is AccountActivationStateEnum accountActivationState)
            return this.ToTextColor(accountActivationState);

        return null;
    }

    public Color ToTextColor(AccountActivationStateEnum accountActivationStateEnum)
    {
        // An enum value outside the three mapped ones throws instead of falling back to a color.
        return accountActivationStateEnum switch
        {
            AccountActivationStateEnum.NotActivated => notActivatedColor,
            AccountActivationStateEnum.Activated => activatedColor,
            AccountActivationStateEnum.CannotActivate => notActivatedColor,
            _ => throw new NotImplementedException($"Unexpected accountActivationStateEnum '{accountActivationStateEnum}'")
        };
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
