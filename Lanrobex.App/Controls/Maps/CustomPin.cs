using Microsoft.Maui.Controls.Maps;

namespace Lanrobex.App.Controls.Maps;

/// <summary>
/// A pin of the map, with its colour.
/// </summary>
public class CustomPin : Pin
{
    /// <summary>
    /// The colour of the pin. It has no default, so it stays null unless set.
    /// </summary>
    public static readonly BindableProperty PinColorProperty = BindableProperty.Create(nameof(PinColor), typeof(Color), typeof(CustomPin));

    public Color PinColor
    {
        get => (Color)GetValue(PinColorProperty);
        set => SetValue(PinColorProperty, value);
    }
}
