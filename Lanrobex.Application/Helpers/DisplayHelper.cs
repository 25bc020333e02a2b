/*
 * Formats people's names, ages and postal addresses as display strings, using localized resource
 * strings and extension methods for labels and dates. GetFullName is the core: the prospect and
 * birth-date variants call it and then append to its result, and the nested FullNameTypeEnum
 * chooses the order it uses. Empty parts are dropped rather than leaving doubled separators.
 */
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrobex.Application.Helpers
{
    public static class DisplayHelper
    {
        /// <summary>
        /// This collects the non-empty parts in order (the civility label first, then the names in
        /// the order typeEnum picks) and joins them with single spaces. For example, firstName
        /// "Ab", lastName "Cd" and LastNameFirstNameInitial give "Cd A.". If every part is empty,
        /// the result is an empty string, not null.
        /// </summary>
        public static string GetFullName(string firstName, string lastName, CivilityEnum? civilityEnum = null, FullNameTypeEnum typeEnum = FullNameTypeEnum.FirstNameLastName)
        {
            List<string> list = new List<string>();

            if (civilityEnum.HasValue)
            {
                list.Add(civilityEnum.Value.GetLabel());
            }
            if (typeEnum == FullNameTypeEnum.FirstNameLastName)
            {
                if (!string.IsNullOrEmpty(firstName))
                {
                    list.Add(firstName);
                }
                if (!string.IsNullOrEmpty(lastName))
                {
                    list.Add(lastName);
                }
            }
            else if (typeEnum == FullNameTypeEnum.LastNameFirstName)
            {
                if (!string.IsNullOrEmpty(lastName))
                {
                    list.Add(lastName);
                }
                if (!string.IsNullOrEmpty(firstName))
                {
                    list.Add(firstName);
                }
            }
            else if(typeEnum == FullNameTypeEnum.LastNameFirstNameInitial)
            {
                if (!string.IsNullOrEmpty(lastName))
                {
                    list.Add(lastName);
                }
                if (!string.IsNullOrEmpty(firstName))
                {
                    // Only the first character of the first name is kept, followed by a period.
                    list.Add(firstName.SubstringSafe(0, 1) + ".");
                }
            }
            else
            {
                // Any value outside the three defined members, such as an integer cast to the
                // enum, lands here.
                throw new NotImplementedException($"Unexpected typeEnum '{typeEnum}'");
            }

            return string.Join(" ", list);
        }


        public static string GetFullNameWithProspect(string firstName, string lastName, CivilityEnum? civilityEnum = null, FullNameTypeEnum typeEnum = FullNameTypeEnum.FirstNameLastName, bool isProspect = false)
        {
            string fullName = GetFullName(firstName, lastName, civilityEnum, typeEnum);
            if (isProspect)
            {
                // The suffix is appended even when the name is empty, which gives " (…)" with a
                // leading space.
                fullName += " (" + Resources_Strings.Generic_Prospect + ")";
            }
            return fullName;
        }

        public static string GetFullNameWithBirthDate(string firstName, string lastName, DateTime? birthDate)
        {
            // This always uses the default first-then-last order, without a civility label.
            string fullName = DisplayHelper.GetFullName(firstName, lastName);

            if (birthDate.HasValue)
            {
                fullName += " " + birthDate.ToDateString();
            }

            return fullName;
        }

        public static string GetNameWithBirthDate(string name, DateTime? birthDate)
        {
            string fullName = name;

            if (birthDate.HasValue)
            {
                fullName += " " + birthDate.ToDateString();
            }

            return fullName;
        }

        public static string GetAgeString(DateTime? birthDate, GenderEnum? genderEnum)
        {
            if (birthDate != null)
            {
                // Only an explicit Female picks the feminine format; a null or any other gender
                // uses the default one. The age label is computed against today's date.
                string format = (genderEnum.HasValue && genderEnum.Value == GenderEnum.Female) ? Resources_Strings.Generic_AgeFormatFeminine : Resources_Strings.Generic_AgeFormat;

                return string.Format(format, birthDate.ToAgeLabel(DateTime.Today));
            }
            return null;
        }

        public static string GetAddress(string separator, string address1, string address2, string address3, string zipCode, string city)
        {
            // Null and empty parts are removed, so the separator never doubles or appears at
            // either end. Whitespace-only strings are kept. The method returns null, not an empty
            // string, when no part remains.
            var parts = new List<string>
            {
                address1,
                address2,
                address3,
                zipCode,
                city,
            }.Where(value => !string.IsNullOrEmpty(value)).ToList();

            if (!parts.Any())
            {
                return null;
            }

            return string.Join(separator, parts);
        }

        public enum FullNameTypeEnum
        {
            FirstNameLastName = 0,
            LastNameFirstName = 1,
            LastNameFirstNameInitial = 2,
        }
    }
}
