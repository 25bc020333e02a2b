/*
 * Swaps the label's Style for DisabledStyle while IsEnabled is false, and puts back the last
 * non-disabled Style once it is enabled again. A change to IsEnabled or to DisabledStyle re-runs
 * UpdateStyle.
 */
namespace Lanrobex.App.Controls;

/// <summary>
/// A label that takes DisabledStyle while it is disabled, and its Style again when enabled.
/// </summary>
public class CustomLabel : Label
{
    public static readonly BindableProperty DisabledStyleProperty = BindableProperty.Create(nameof(DisabledStyle), typeof(Style), typeof(CustomLabel), default(Style), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((CustomLabel)bindable).UpdateStyle());

    public Style DisabledStyle
    {
        get => (Style)GetValue(DisabledStyleProperty);
        set => SetValue(DisabledStyleProperty, value);
    }

    /// <summary>
    /// The style to return to. It is recorded on every Style change except when the new style is
    /// DisabledStyle, so the swap itself never overwrites it.
    /// </summary>
    private Style enabledStyle;

    public CustomLabel()
    {
        PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(IsEnabled))
                UpdateStyle();
            else if (e.PropertyName == nameof(Style) && Style != DisabledStyle)
                enabledStyle = Style;
        };
    }

    private void UpdateStyle()
    {
        enabledStyle ??= Style;

        // Example: Style is A and DisabledStyle is D. Disabling stores A, then sets D. Enabling
        // sets A again. With no DisabledStyle, the enabled style stays.
        var style = IsEnabled || DisabledStyle == null ? enabledStyle : DisabledStyle;
        if (Style != style)
            Style = style;
    }
}
