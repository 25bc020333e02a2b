/*
 * Validates text that must hold an int below a maximum. Checks run in order: emptiness, then
 * parsing, then the bound. Each failure returns at once with its own message, so only one message
 * is ever set.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsLowerThanIntegerStringRule : IValidationRule<string>
    {
        public int MaxValue { get; set; }
        public bool AllowEquals { get; }

        public IsLowerThanIntegerStringRule(int maxValue, bool allowEquals = false)
        {
            this.MaxValue = maxValue;
            this.AllowEquals = allowEquals;
        }


        public string ValidationMessage { get; set; }


        public bool Check(string value)
        {
            // Null and "" get the required-value message; whitespace-only text goes on to parsing
            // and fails there.
            if (String.IsNullOrEmpty(value))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_RequiredValue;
                return false;
            }

            // Text that is not an int, including digits beyond the int range such as "3000000000",
            // gets the invalid-value message rather than the bound message.
            if (!Int32.TryParse(value, out int intValue))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_InvalidValue;
                return false;
            }

            // With MaxValue 10 and AllowEquals false, "10" fails and "9" passes; with AllowEquals
            // true, "10" passes and "11" fails.
            if (intValue > MaxValue || (intValue == MaxValue && !AllowEquals))
            {
                this.ValidationMessage = string.Format(
                    AllowEquals ? Resources_DataAnnotationValidation.Validation_ValueShouldBeLowerOrEqualsThan : Resources_DataAnnotationValidation.Validation_ValueShouldBeLowerThan,
                    MaxValue.ToString());
                return false;
            }

            return true;
        }
    }
}
