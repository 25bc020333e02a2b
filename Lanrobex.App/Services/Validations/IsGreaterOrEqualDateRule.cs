/*
 * Checks that a nullable date is not earlier than another date, which a delegate supplies at check
 * time. A missing value on either side passes, and by default only the calendar day is compared.
 * On failure the message names the other field.
 */
using Lanrobex.Application.Responses.Reservation;
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Validations
{
    public class IsGreaterOrEqualDateRule : IValidationRule<DateTime?>
    {
        public string ValidationMessage { get; set; }


        /// <summary>
        /// The display name is required because it is formatted into the failure message; null or
        /// empty throws at construction.
        /// </summary>
        public IsGreaterOrEqualDateRule(string comparedFieldDisplayName, Func<DateTime?> comparedDateFunc, bool ignoreTime = true)
        {
            if (String.IsNullOrEmpty(comparedFieldDisplayName))
            {
                throw new ArgumentNullException(nameof(comparedFieldDisplayName));
            }

            ComparedFieldDisplayName = comparedFieldDisplayName;
            ComparedDateFunc = comparedDateFunc;
            IgnoreTime = ignoreTime;
        }

        public string ComparedFieldDisplayName { get; }
        public Func<DateTime?> ComparedDateFunc { get; }
        public bool IgnoreTime { get; }

        public bool Check(DateTime? date)
        {
            if (!date.HasValue)
            {
                return true;
            }

            // The delegate is invoked on every check, so the comparison follows the other field's
            // current value rather than its value at construction.
            var comparedDate = ComparedDateFunc.Invoke();
            if (comparedDate == null)
            {
                return true;
            }

            // With IgnoreTime, 08:00 and 18:00 on the same day both become midnight of that day
            // and compare equal, so the check passes; without IgnoreTime, 08:00 against 18:00
            // fails.
            if (IgnoreTime)
            {
                comparedDate = comparedDate.Value.Date;
                date = date.Value.Date;
            }

            // Only a strictly earlier date fails; an equal date passes.
            if (date < comparedDate)
            {
                ValidationMessage = String.Format(Resources_DataAnnotationValidation.Validation_ValueShouldBeGreaterThanField, ComparedFieldDisplayName);
                return false;
            }

            return true;
        }
    }
}
