using Lanrobex.App.Services.Validations;

namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered entry bound to a validatable text (its value and its errors).
/// </summary>
public class BorderedEntry : ContentView
{
    public static readonly BindableProperty ValidatableTextProperty = BindableProperty.Create(nameof(ValidatableText), typeof(ValidatableObject<string>), typeof(BorderedEntry), default(ValidatableObject<string>), BindingMode.TwoWay);
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedEntry));
    public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(BorderedEntry), Keyboard.Default);
    public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(BorderedEntry), ReturnType.Default);
    public static readonly BindableProperty EnableFloatingPlaceholderProperty = BindableProperty.Create(nameof(EnableFloatingPlaceholder), typeof(bool), typeof(BorderedEntry), true);
    public static readonly BindableProperty EnablePasswordVisibilityToggleProperty = BindableProperty.Create(nameof(EnablePasswordVisibilityToggle), typeof(bool), typeof(BorderedEntry), false);
    public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(BorderedEntry), false);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BorderedEntry), 14d);

    public ValidatableObject<string> ValidatableText
    {
        get => (ValidatableObject<string>)GetValue(ValidatableTextProperty);
        set => SetValue(ValidatableTextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public Keyboard Keyboard
    {
        get => (Keyboard)GetValue(KeyboardProperty);
        set => SetValue(KeyboardProperty, value);
    }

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

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }
}
