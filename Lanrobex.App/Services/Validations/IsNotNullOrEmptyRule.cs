/*
 * Passes only when the value is a string holding at least one non-whitespace character. Any
 * non-string value fails because the as-cast yields null.
 */
using Lanrobex.Application.Responses.Reservation;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }


        public bool Check(T value)
        {
            var result = !string.IsNullOrWhiteSpace(value as string);
            // The message is cleared on success, so it reflects only the latest check.
            ValidationMessage = result ? null : Resources_DataAnnotationValidation.Validation_RequiredValue;
            return result;
        }
    }
}
