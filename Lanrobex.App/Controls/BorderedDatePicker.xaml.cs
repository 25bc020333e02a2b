/*
 * Registers the bindable properties of a bordered date-picker control, so callers can bind a
 * validatable nullable date, display text, an error flag, a placeholder and a floating-placeholder
 * switch.
 */
using Lanrobex.App.Services.Validations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Controls
{
    public partial class BorderedDatePicker : ContentView
    {
        /// <summary>
        /// The default object is created once, when the property is registered, so every control
        /// that never sets this property shares that same instance.
        /// </summary>
        public static readonly BindableProperty ValidatableNullableDateProperty =
        BindableProperty.Create(nameof(ValidatableNullableDate), typeof(ValidatableObject<DateTime?>), typeof(BorderedDatePicker), new ValidatableObject<DateTime?>());

        public static readonly BindableProperty DisplayTextProperty =
            BindableProperty.Create(nameof(DisplayText), typeof(string), typeof(BorderedDatePicker));

        public static readonly BindableProperty HasErrorFormatProperty =
            BindableProperty.Create(nameof(HasErrorFormat), typeof(bool), typeof(BorderedDatePicker), default(bool));

        /// <summary>
        /// The null default is superseded by the creator, which supplies the localized date mask
        /// format string as placeholder.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
           BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedDatePicker), null, defaultValueCreator: (bindable) =>
           {
               return Resources_Strings.Generic_DateMaskDisplayFormat;
           });

        public static readonly BindableProperty EnableFloatingPlaceholderProperty =
            BindableProperty.Create(nameof(EnableFloatingPlaceholder), typeof(bool), typeof(BorderedEntry), default(bool));

    }
}
