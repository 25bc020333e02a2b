/*
 * Checks that a decimal is above a minimum, or at least equal to it when AllowEquals is set, and
 * writes a formatted message on failure.
 */
using Lanrobex.Application.Responses.Reservation;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsGreaterThanDecimalRule : IValidationRule<decimal>
    {
        /// <summary>
        /// MinValue has a public setter and is read on each Check, so changing it affects later
        /// checks.
        /// </summary>
        public decimal MinValue { get; set; }
        public bool AllowEquals { get; }

        public IsGreaterThanDecimalRule(decimal minValue, bool allowEquals = false)
        {
            this.MinValue = minValue;
            this.AllowEquals = allowEquals;
        }

        public string ValidationMessage { get; set; }


        public bool Check(decimal value)
        {
            // With MinValue 0 and AllowEquals false, 0 fails and 0.01 passes; with AllowEquals
            // true, 0 passes and -0.01 fails.
            if (value < this.MinValue || (value == this.MinValue && !this.AllowEquals))
            {
                // The message template is chosen by AllowEquals, and the minimum is inserted
                // through decimal.ToString, so its format follows the current culture.
                this.ValidationMessage = string.Format(
                    AllowEquals ? Resources_DataAnnotationValidation.Validation_ValueShouldBeGreaterOrEqualsThan : Resources_DataAnnotationValidation.Validation_ValueShouldBeGreaterThan, 
                    this.MinValue.ToString());
                return false;
            }

            return true;
        }
    }
}
