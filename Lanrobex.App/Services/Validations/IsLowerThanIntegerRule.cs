/*
 * Checks that an int is below a maximum, or at most equal to it when AllowEquals is set. The
 * maximum comes from a delegate evaluated on each check, and a null maximum lets every value pass.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsLowerThanIntegerRule : IValidationRule<int>
    {
        public Func<int?> MaxValueFunc { get; set; }
        public bool AllowEquals { get; }

        /// <summary>
        /// A fixed maximum is wrapped in a lambda that captures it, so both constructors share the
        /// delegate path.
        /// </summary>
        public IsLowerThanIntegerRule(int? maxValue, bool allowEquals = false) : this(() => maxValue, allowEquals)
        {
           
        }

        public IsLowerThanIntegerRule(Func<int?> maxValue, bool allowEquals = false)
        {
            this.MaxValueFunc = maxValue;
            this.AllowEquals = allowEquals;
        }


        public string ValidationMessage { get; set; }


        public bool Check(int value)
        {
            // Reading the maximum at check time lets it follow another field's current value when
            // a delegate is supplied.
            var maxValue = this.MaxValueFunc.Invoke();
            if (maxValue != null)
            {
                // With a maximum of 10 and AllowEquals false, 10 and 11 fail and 9 passes; with
                // AllowEquals true, 10 passes. The int is compared against the nullable maximum
                // through lifted operators.
                if (value > maxValue || (value == maxValue && !AllowEquals))
                {
                    // maxValue is still the nullable int here, and its ToString supplies the
                    // number in the message.
                    this.ValidationMessage = string.Format(
                        AllowEquals ? Resources_DataAnnotationValidation.Validation_ValueShouldBeLowerOrEqualsThan : Resources_DataAnnotationValidation.Validation_ValueShouldBeLowerThan,
                        maxValue.ToString());
                    return false;
                }
            }

            return true;
        }
    }
}
