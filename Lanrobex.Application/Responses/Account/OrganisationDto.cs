/*
 * Carries an organisation's identity, contact details, address and regional settings, all as
 * settable properties with no checks.
 */
using Lanrobex.Domain.Enum;

using System;

namespace Lanrobex.Application.Responses.Account
{
    public class OrganisationDto : BaseDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so an organisation may have no logo image id.
        /// </summary>
        public Guid? OrganisationImageIdLogo { get; set; }
        /// <summary>
        /// Currency and country are plain strings; nothing here checks that they are valid ISO
        /// codes.
        /// </summary>
        public string IsoCurrencySymbol { get; set; }
        public string WebSiteUrl { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string IsoCountryCode { get; set; }
        public string EmailContact { get; set; }
        public string TimeZoneId { get; set; }
        public string NationalNumber { get; set; }
        public string DUNS { get; set; }
        /// <summary>
        /// Preferred culture; an instance left unset holds the enum's zero value.
        /// </summary>
        public CultureEnum PreferedCultureEnum { get; set; }
        public OrganisationDto() { }
    }
}
