/*
 * Local database row for an organisation's profile, contact address, locale and identifiers.
 * ConvertToEntity copies every OrganisationDto field, including the inherited bookkeeping columns,
 * and returns null when the DTO is null.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Account
{    
    /// <summary>
    /// Inherits Id, IsEnabled, IsDeleted, CreationDate and the two pending-sync flags from
    /// BaseEntity.
    /// </summary>
    public class OrganisationEntity : BaseEntity
    {
        public string Name { get; set; }
        public Guid? OrganisationImageIdLogo { get; set; }
        public string? IsoCurrencySymbol { get; set; }
        public string? WebSiteUrl { get; set; }
             
         
        public string Phone { get; set; }      
 
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string? IsoCountryCode { set; get; }
        public string? EmailContact { get; set; }
        public string? TimeZoneId { get; set; }
        public string? NationalNumber { get; set; }
        public string? DUNS { get; set; }
        
        public CultureEnum PreferedCultureEnum { get; set; }

        public static OrganisationEntity ConvertToEntity(OrganisationDto dto)
        {
            if (dto == null) return null;

            // The BaseEntity constructor stamps CreationDate with the current UTC time, but this
            // initializer then replaces it with the DTO's date, so the stored value is the source
            // record's date rather than the conversion time. Both pending flags are set false, so
            // the converted row is not marked for a later insert or update.
            return new OrganisationEntity
            {
                Address1 = dto.Address1,
                Address2 = dto.Address2,
                Address3 = dto.Address3,
                City = dto.City,
                Phone = dto.Phone,
                OrganisationImageIdLogo = dto.OrganisationImageIdLogo,
                IsoCountryCode = dto.IsoCountryCode,
                IsoCurrencySymbol = dto.IsoCurrencySymbol,
                Name = dto.Name,
                WebSiteUrl = dto.WebSiteUrl,
                ZipCode = dto.ZipCode,
                EmailContact = dto.EmailContact,
                TimeZoneId = dto.TimeZoneId,
                NationalNumber = dto.NationalNumber,
                DUNS = dto.DUNS,
                PreferedCultureEnum = dto.PreferedCultureEnum,

                Id = dto.Id,    
                IsDeleted = dto.IsDeleted,
                IsEnabled = dto.IsEnabled,
                CreationDate = dto.CreationDate,
                HasPendingInsert = false,
                HasPendingUpdate = false
            };
        }
    }
}
