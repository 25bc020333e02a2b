/*
 * Gives the date picker's bindable properties typed CLR accessors. Each getter casts the stored
 * value to its type, and each setter writes through SetValue, so values from XAML, bindings or
 * code all end up in the same bindable store.
 */
using Lanrobex.App.Services.Validations;

namespace Lanrobex.App.Controls
{
    /// <summary>
    /// The properties of the BorderedDatePicker's bindable properties (a validatable nullable date, its text and format error).
    /// </summary>
    public partial class BorderedDatePicker
    {
        /// <summary>
        /// The date is nullable, so "no date chosen" is held as null rather than as a default
        /// DateTime.
        /// </summary>
        public ValidatableObject<DateTime?> ValidatableNullableDate
        {
            get => (ValidatableObject<DateTime?>)GetValue(ValidatableNullableDateProperty);
            set => SetValue(ValidatableNullableDateProperty, value);
        }

        public string DisplayText
        {
            get => (string)GetValue(DisplayTextProperty);
            set => SetValue(DisplayTextProperty, value);
        }

        /// <summary>
        /// Exposed as its own bindable flag, separate from the validatable date.
        /// </summary>
        public bool HasErrorFormat
        {
            get => (bool)GetValue(HasErrorFormatProperty);
            set => SetValue(HasErrorFormatProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public bool EnableFloatingPlaceholder
        {
            get => (bool)GetValue(EnableFloatingPlaceholderProperty);
            set => SetValue(EnableFloatingPlaceholderProperty, value);
        }
    }
}
