/*
 * A string-typed validatable value that, by default, stores "" as null both at construction and on
 * every assignment. Callers then deal with a single "no value" state.
 */
using System;

namespace Lanrobex.App.Services.Validations
{
    public class ValidatableString : ValidatableObject<string>
    {
        public readonly bool ConvertEmptyToNull;

        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Only "" is mapped to null; whitespace such as " " is kept as is.
                base.Value = String.IsNullOrEmpty(value) && this.ConvertEmptyToNull ? null : value;
            }
        }

        /// <summary>
        /// Delegates with a null starting value, so the conversion flag does not matter for the
        /// initial value.
        /// </summary>
        public ValidatableString(bool convertEmptyToNull = true, bool autoValidateOnValueChanged = false, bool required = false) : this(null, convertEmptyToNull, autoValidateOnValueChanged, required)
        {
        }

        /// <summary>
        /// The conversion test uses the parameter because the ConvertEmptyToNull field is assigned
        /// only after the base constructor has already stored the value.
        /// </summary>
        public ValidatableString(string value, bool convertEmptyToNull = true, bool autoValidateOnValueChanged = false, bool required = false) :
            base(value == String.Empty && convertEmptyToNull ? null : value, autoValidateOnValueChanged, required)
        {
            this.ConvertEmptyToNull = convertEmptyToNull;
        }
    }
}
