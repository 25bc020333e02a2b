/*
 * Validates text that must hold an int above a minimum. Checks run in order: emptiness, then
 * parsing, then the bound. Each failure stops at its own message, so only one message is ever set.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsGreaterThanIntegerStringRule : IValidationRule<string>
    {
        public int MinValue { get; set; }
        public bool AllowEquals { get; }

        public IsGreaterThanIntegerStringRule(int minValue, bool allowEquals = false)
        {
            this.MinValue = minValue;
            this.AllowEquals = allowEquals;
        }

        public string ValidationMessage { get; set; }


        public bool Check(string value)
        {
            // Null and "" get the required-value message. A string of spaces is not empty, so it
            // moves on to parsing instead.
            if (String.IsNullOrEmpty(value))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_RequiredValue;
                return false;
            }

            // TryParse fails on non-numeric text and on numbers outside the int range; for example
            // "3000000000" gets the invalid-value message, not a bound message.
            if (!Int32.TryParse(value, out int intValue))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_InvalidValue;
                return false;
            }

            // With MinValue 5 and AllowEquals false, "5" fails and "6" passes; with AllowEquals
            // true, "5" passes and "4" fails.
            if (intValue < MinValue || (intValue == MinValue && !AllowEquals))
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
