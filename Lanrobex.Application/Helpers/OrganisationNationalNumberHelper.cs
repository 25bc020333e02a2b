/*
 * Maps a three-letter ISO country code to the localized label and input placeholder for an
 * organisation's national registration number. Only France's code is recognized; any other code,
 * or a null or empty one, yields null. Matching is exact and case-sensitive, so "fra" also returns
 * null.
 */
using Lanrobex.Application.Resources;

namespace Lanrobex.Application.Helpers
{
    public static class OrganisationNationalNumberHelper
    {
        public const string FranceIsoCode = "FRA";
        
        public static string GetNationalNumberName(string threeLetterIsoCountryCode)
        {
            if (string.IsNullOrEmpty(threeLetterIsoCountryCode))
            {
                return null;
            }
            switch (threeLetterIsoCountryCode)
            { 
                case FranceIsoCode:
                    return Resources_Strings.OrganisationNationalNumberName_FRA;
            }
            return null;
        }

        public static string GetNationalNumberPlaceHolder(string threeLetterIsoCountryCode)
        {
            if (string.IsNullOrEmpty(threeLetterIsoCountryCode))
            {
                return null;
            }
            switch (threeLetterIsoCountryCode)
            {
                case FranceIsoCode:
                    return Resources_Strings.OrganisationNationalNumberPlaceholder_FRA;
            }
            return null;
        }
    }
}
