/*
 * Carries a client's identity, contact and address data with validation metadata. The Display
 * attributes take labels from Resources_Strings, and the Required, EmailAddress and Phone
 * attributes take their error texts from Resources_DataAnnotationValidation, so a DataAnnotations
 * validator run over this object gives localized messages. Only FirstName and LastName are
 * required; the other strings may stay null.
 */
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Client;

public class ClientDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    /// <summary>
    /// Required rejects null, empty and whitespace-only values by default, so a first name of "  "
    /// fails validation.
    /// </summary>
    [Display(Name = nameof(Resources_Strings.FieldLabel_Clients_FirstName), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string FirstName { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Clients_LastName), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string LastName { get; set; }

    /// <summary>
    /// BirthDate, RegistrationDate and UserId are nullable, so consumers must handle absent values.
    /// </summary>
    public DateTime? BirthDate { get; set; }

    /// <summary>
    /// Can be use as an identifier to filter or to import a client comming from an external provider.
    /// </summary>
    public string? ExternalId { get; set; }

    public CivilityEnum? CivilityEnum { get; set; }


    /// <summary>
    /// EmailAddress treats null as valid, so Email is only checked when a value is present.
    /// </summary>
    [Display(Name = nameof(Resources_Strings.FieldLabel_Clients_Email), ResourceType = typeof(Resources_Strings))]
    [EmailAddress(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.EmailAddressAttribute_Invalid), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string? Email { get; set; }
    public string? Address1 { get; set; }
    public string? Address2 { get; set; }
    public string? Address3 { get; set; }
    public string? AddressComplement { get; set; }
    public string? ZipCode { get; set; }
    public string? City { get; set; }

    /// <summary>
    /// Phone1 has a format check but no Required attribute, and the Phone check passes null, so a
    /// missing first phone still validates.
    /// </summary>
    [Display(Name = nameof(Resources_Strings.FieldLabel_Clients_Phone1), ResourceType = typeof(Resources_Strings))]
    [Phone(
        ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.PhoneAttribute_Invalid), 
        ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    
    public string Phone1 { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Clients_Phone2), ResourceType = typeof(Resources_Strings))]
    [Phone(
        ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.PhoneAttribute_Invalid),
        ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string? Phone2 { get; set; }

    public string? AddressComment { get; set; }
    public string? ContactComment { get; set; }
    public string? PrivateComment { get; set; }
    public DateTime? RegistrationDate { get; set; }
    public Guid? UserId { get; set; }


}
