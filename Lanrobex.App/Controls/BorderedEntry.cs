/*
 * Adds entry-only options on top of the shared bordered input: the keyboard return key, a floating
 * placeholder and a password visibility toggle. By default the return key is ReturnType.Default,
 * the placeholder floats, and the toggle is off.
 */
namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered entry bound to a validatable text (its value and its errors).
/// </summary>
public class BorderedEntry : BorderedInputView
{
    public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(BorderedEntry), ReturnType.Default);
    /// <summary>
    /// True unless set, so the placeholder floats by default.
    /// </summary>
    public static readonly BindableProperty EnableFloatingPlaceholderProperty = BindableProperty.Create(nameof(EnableFloatingPlaceholder), typeof(bool), typeof(BorderedEntry), true);
    /// <summary>
    /// False unless set, so the toggle has to be requested explicitly.
    /// </summary>
    public static readonly BindableProperty EnablePasswordVisibilityToggleProperty = BindableProperty.Create(nameof(EnablePasswordVisibilityToggle), typeof(bool), typeof(BorderedEntry), false);

    public ReturnType ReturnType
    {
        get => (ReturnType)GetValue(ReturnTypeProperty);
        set => SetValue(ReturnTypeProperty, value);
    }

    public bool EnableFloatingPlaceholder
    {
        get => (bool)GetValue(EnableFloatingPlaceholderProperty);
        set => SetValue(EnableFloatingPlaceholderProperty, value);
    }

    public bool EnablePasswordVisibilityToggle
    {
        get => (bool)GetValue(EnablePasswordVisibilityToggleProperty);
        set => SetValue(EnablePasswordVisibilityToggleProperty, value);
    }
}
