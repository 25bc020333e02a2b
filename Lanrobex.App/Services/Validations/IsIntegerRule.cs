/*
 * Checks that text is present and parses as an int; no range is applied beyond what int can hold.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsIntegerRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }


        public bool Check(string value)
        {
            // Null and "" fail with the required-value message before parsing is tried.
            if (String.IsNullOrEmpty(value))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_RequiredValue;
                return false;
            }

            // Out-of-range digits such as "3000000000" fail here just like letters; the parsed
            // number itself is not used.
            if (!Int32.TryParse(value, out var intValue))
            {
                this.ValidationMessage = Resources_DataAnnotationValidation.Validation_InvalidValue;
                return false;
            }
            
            return true;
        }
    }
}
