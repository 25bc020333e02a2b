/*
 * Holds the editable fields of an organisation, validated by data-annotation attributes whose
 * labels and messages are resource lookups. Only Name is required. The contact, country, currency
 * and time-zone fields carry format rules but no Required, and the address, logo and
 * registration-number fields have no rules at all. HasLogoBase64Changed travels beside the logo
 * string as a separate flag.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Account;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class UpdateOrganisationRequest
{
    /// <summary>
    /// No attribute checks the identifier, so Guid.Empty passes validation.
    /// </summary>
    public Guid OrganisationId { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_Name))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    public string Name { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_WebSiteUrl))]
    [Url(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.UrlAttribute_Invalid))]
    public string WebSiteUrl { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_Phone))]
    [Phone(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PhoneAttribute_Invalid))]
    public string Phone { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_EmailContact))]
    [EmailAddress(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.EmailAddressAttribute_Invalid))]
    public string EmailContact { get; set; }
    public string LogoBase64 { get; set; }
    /// <summary>
    /// A separate flag, so whether the logo changed is not inferred from LogoBase64 being null or
    /// empty.
    /// </summary>
    public bool HasLogoBase64Changed { get; set; }
    public string Address1 { get; set; }
    public string Address2 { get; set; }
    public string Address3 { get; set; }
    public string ZipCode { get; set; }
    public string City { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_Country))]
    [IsoCountryCodeValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.IsoCountryCodeValidatorAttribute_Invalid))]
    public string IsoCountryCode { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_Currency))]
    [IsoCurrencySymbolValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.IsoCurrencySymbolValidatorAttribute_Invalid))]
    public string IsoCurrencySymbol { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateOrganisation_TimeZone))]
    [TimeZoneIdValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.TimeZoneIdValidatorAttribute_Invalid))]
    public string TimeZoneId { get; set; }
    public string NationalNumber { get; set; }
    public string DUNS { get; set; }
    /// <summary>
    /// An enum, so when it is not set it holds the enum's zero value, never null.
    /// </summary>
    public CultureEnum PreferedCultureEnum { get; set; }
}
