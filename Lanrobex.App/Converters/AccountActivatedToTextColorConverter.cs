using Lanrobex.Domain.Enum;
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Lanrobex.App.Converters;

public class AccountActivatedToTextColorConverter : IValueConverter
{
    private Color? activedColor = App.CurrentApp.GetColorFromRessource("SecondaryColor");
    private Color? notActivatedColor = App.CurrentApp.GetColorFromRessource("TextColorSub");

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is AccountActivationStateEnum closedEnum)
            return this.ToTextColor(closedEnum);

        return null;
    }

    public Color ToTextColor(AccountActivationStateEnum accountActivationStateEnum)
    {
        return accountActivationStateEnum switch
        {
            AccountActivationStateEnum.NotActivated => notActivatedColor,
            AccountActivationStateEnum.Activated => activedColor,
            AccountActivationStateEnum.CannotActivate => notActivatedColor,
            _ => throw new NotImplementedException($"Unexpected accountActivationStateEnum '{accountActivationStateEnum}'")
        };
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
