/*
 * Organisation data model carrying identity, logo image id, currency, contact, address, country,
 * time zone, national number, DUNS and preferred culture. The full constructor assigns all
 * seventeen properties from its arguments in one step. Every property also keeps a public setter,
 * so any value can change after construction.
 */
#region Usings

using Lanrobex.Domain.Enum;
using System;

#endregion Usings

namespace Lanrobex.Domain.Models.Account;

public class OrganisationModel : BaseModel
{
    #region Constructors

    /// <summary>
    /// Direct calls produce an obsolete warning. A new instance has Guid.Empty as its Id, null
    /// strings, a null logo id and the default value of the culture enum.
    /// </summary>
    [Obsolete("Constructor for Automapper")]
    public OrganisationModel() { }

    /// <summary>
    /// Performs no validation or trimming: strings such as the time zone id or the country code are
    /// stored exactly as passed, including null.
    /// </summary>
    public OrganisationModel(
        Guid id,
        string name,
        Guid? organisationImageIdLogo,
        string isoCurrencySymbol,
        string webSiteUrl,
        string phone,
        string address1,
        string address2,
        string address3,
        string zipCode,
        string city,
        string isoCountryCode,
        string emailContact,
        string timeZoneId,
        string nationalNumber,
        string duns,
        CultureEnum preferedCultureEnum) : base()
    {
        Id = id;
        Name = name;
        OrganisationImageIdLogo = organisationImageIdLogo;
        IsoCurrencySymbol = isoCurrencySymbol;
        WebSiteUrl = webSiteUrl;
        Phone = phone;
        Address1 = address1;
        Address2 = address2;
        Address3 = address3;
        ZipCode = zipCode;
        City = city;
        IsoCountryCode = isoCountryCode;
        EmailContact = emailContact;
        TimeZoneId = timeZoneId;
        NationalNumber = nationalNumber;
        DUNS = duns;
        PreferedCultureEnum = preferedCultureEnum;
    }

    #endregion Constructors

    #region Properties

    public Guid Id { get; set; }

    public string Name { get; set; }

    public Guid? OrganisationImageIdLogo { get; set; }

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

    public CultureEnum PreferedCultureEnum { get; set; }

    #endregion Properties
}
