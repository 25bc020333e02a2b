/*
 * Wraps libphonenumber's PhoneNumberUtil to normalize, format, validate and filter phone numbers
 * for a given country. Callers pass three-letter ISO country codes, which CountryHelper converts
 * to the two-letter region codes the library expects. Parse failures never escape: formatting
 * returns a localized error message, filtering drops the number, and validation returns false.
 */
using Lanrobex.Application.Resources;
using PhoneNumbers;
using System;
using System.Collections.Generic;

namespace Lanrobex.Application.Helpers
{
    public static class PhoneHelper
	{
        public static string Normalize(string phoneNumber)
        {
            if (phoneNumber == null) { return null; }
            // This keeps only diallable characters: digits, the plus sign, star and hash.
            return PhoneNumberUtil.NormalizeDiallableCharsOnly(phoneNumber);
        }

        public static string FormatOutOfCountryCallingNumber(string phoneNumber, string threeLetterIsoCountryCode)
		{
			// Null, empty or whitespace input is returned as is, but a missing country code
			// throws.
			if (string.IsNullOrWhiteSpace(phoneNumber)) return phoneNumber;
			if (string.IsNullOrEmpty(threeLetterIsoCountryCode)) throw new ArgumentException(nameof(threeLetterIsoCountryCode));

			var twoLetterIsoCountryCode = CountryHelper.ConvertToTwoLetterIsoCode(threeLetterIsoCountryCode);
			PhoneNumberUtil phoneNumberUtil = PhoneNumberUtil.GetInstance();
			try
			{
				// IsPossibleNumber checks only the length pattern, so a possible but unassigned
				// number is still formatted. Impossible ones return the error text, which callers
				// receive in place of a number.
				if (phoneNumberUtil.IsPossibleNumber(phoneNumber, twoLetterIsoCountryCode))
				{
					var phoneNumberProto = phoneNumberUtil.Parse(phoneNumber, twoLetterIsoCountryCode);
					// The number is formatted as dialled from the same region, so a number local
					// to that region comes out in national form.
					return phoneNumberUtil.FormatOutOfCountryCallingNumber(phoneNumberProto, twoLetterIsoCountryCode);
				}

				return Resources_Strings.Error_UnrecognizedPhoneNumber;
			}
			catch (NumberParseException)
			{
				return Resources_Strings.Error_UnrecognizedPhoneNumber;
			}
		}

		public static List<string> FilterMobilePhones(IEnumerable<string> phoneNumbers, string threeLetterIsoCountryCode)
		{
			var twoLetterIsoCountryCode = CountryHelper.ConvertToTwoLetterIsoCode(threeLetterIsoCountryCode);
			PhoneNumberUtil phoneNumberUtil = PhoneNumberUtil.GetInstance();
			var mobileNumbers = new List<string>();

			foreach (var phoneNumber in phoneNumbers)
			{
				try
				{
					if (string.IsNullOrWhiteSpace(phoneNumber)) continue;

					var protoNumber = phoneNumberUtil.Parse(phoneNumber, twoLetterIsoCountryCode);
					var numberType = phoneNumberUtil.GetNumberType(protoNumber);
					// Only fixed line, VoIP, pager and voicemail numbers are dropped. Mobile,
					// fixed-line-or-mobile, unknown and all other types are kept, so numbers that
					// cannot be classified still pass. Input order and duplicates are preserved.
					switch (numberType)
					{
						case PhoneNumberType.FIXED_LINE:
						case PhoneNumberType.VOIP:
						case PhoneNumberType.PAGER:
						case PhoneNumberType.VOICEMAIL:
							continue;
						default:
							mobileNumbers.Add(phoneNumber);
							continue;
					}
				}
				catch (NumberParseException)
				{
					continue;
				}
			}
			return mobileNumbers;
		}

        public static bool IsValidNumber(string phoneNumber, string threeLetterIsoCountryCode)
        {
            var twoLetterIsoCountryCode = CountryHelper.ConvertToTwoLetterIsoCode(threeLetterIsoCountryCode);
            PhoneNumberUtil phoneNumberUtil = PhoneNumberUtil.GetInstance();

            try
            {
                // This is the same length-based possibility check used for formatting, not full
                // validation.
                return phoneNumberUtil.IsPossibleNumber(phoneNumber, twoLetterIsoCountryCode);
            }
            catch (NumberParseException)
            {
                return false;
            }
        }
    }
}
