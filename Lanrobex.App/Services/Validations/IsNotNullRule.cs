/*
 * Fails only when the value is null. For non-nullable value types the comparison is never true, so
 * they always pass.
 */
using Lanrobex.Application.Responses.Reservation;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsNotNullRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }


        public bool Check(T value)
        {
            if (value == null)
            {
                // Failure sets the required-value message; success leaves the previous message
                // untouched.
                ValidationMessage = Resources_DataAnnotationValidation.Validation_RequiredValue;
                return false;
            }

            return true;
        }
    }
}
