/*
 * Checks that an int is above a minimum, or at least equal to it when AllowEquals is set, and
 * writes a formatted message on failure.
 */
using Lanrobex.Application.Responses.Reservation;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsGreaterThanIntegerRule : IValidationRule<int>
    {
        /// <summary>
        /// MinValue is settable and is read on each Check, so a changed bound applies to the next
        /// check.
        /// </summary>
        public int MinValue { get; set; }
        public bool AllowEquals { get; }

        public IsGreaterThanIntegerRule(int minValue, bool allowEquals = false)
        {
            this.MinValue = minValue;
            this.AllowEquals = allowEquals;
        }

        public string ValidationMessage { get; set; }


        public bool Check(int value)
        {
            // With MinValue 1 and AllowEquals false, 1 fails and 2 passes; with AllowEquals true,
            // 1 passes and 0 fails.
            if (value < MinValue || (value == MinValue && !AllowEquals))
            {
                this.ValidationMessage = string.Format(
                    AllowEquals ? Resources_DataAnnotationValidation.Validation_ValueShouldBeGreaterOrEqualsThan : Resources_DataAnnotationValidation.Validation_ValueShouldBeGreaterThan,
                    MinValue.ToString());
                return false;
            }

            return true;
        }
    }
}
