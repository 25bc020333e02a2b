using Lanrobex.App.Services.Validations;

namespace Lanrobex.App.Controls;

/// <summary>
/// An entry bound to a validatable text; ReturnCommand is executed when the user validates the entry.
/// </summary>
public class ValidationEntry : Entry
{
    /// <summary>
    /// Two-way, so replacing the ValidatableObject on either side updates the other. Defaults to
    /// null.
    /// </summary>
    public static readonly BindableProperty ValidatableProperty = BindableProperty.Create(nameof(Validatable), typeof(ValidatableObject<string>), typeof(ValidationEntry), default(ValidatableObject<string>), BindingMode.TwoWay);

    public ValidatableObject<string> Validatable
    {
        get => (ValidatableObject<string>)GetValue(ValidatableProperty);
        set => SetValue(ValidatableProperty, value);
    }
}
