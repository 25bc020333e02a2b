/*
 * Adapts DataAnnotations property validation to the rule interface. Each check builds a
 * ValidationContext from the supplied factory, validates the value against it, and keeps only the
 * first error message.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.App.Services.Validations
{
    public class DataAnnotationValidationRule<T> : IValidationRule<T>
    {
        private readonly Func<ValidationContext> validationContextBuilder;

        public DataAnnotationValidationRule(Func<ValidationContext> validationContextBuilder)
        {
            this.validationContextBuilder = validationContextBuilder;
        }

        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            // The factory runs on every check, so the context that names the object and member
            // whose attributes apply is always built fresh.
            var context = validationContextBuilder.Invoke();
            var results = new List<ValidationResult>();
            // A check fails only when validation fails and produced at least one result. On
            // success, ValidationMessage keeps whatever it last held.
            if (!Validator.TryValidateProperty(value, context, results) && results.Count > 0)
            {
                this.ValidationMessage = results[0].ErrorMessage;
                return false;
            }

            return true;
        }
    }
}
