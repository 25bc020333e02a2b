/*
 * Holds a prospect's contact details for a pending reservation, with data-annotation rules that a
 * validator applies. First name, last name, email and phone are required and limited to 100
 * characters, and email and phone must also pass format checks. The dog name is optional but also
 * limited to 100 characters. Display names and error messages come from resource classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class ReservationPendingProspectData
{
    /// <summary>
    /// Id and CivilityEnum carry no validation attributes, so a null CivilityEnum passes.
    /// </summary>
    public Guid Id { get; set; }
    public CivilityEnum? CivilityEnum { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_PendingProspects_FirstName))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public string FirstName { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_PendingProspects_LastName))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public string LastName { get; set; }
    /// <summary>
    /// Email must pass Required, the 100-character limit and EmailAddress; an empty string already
    /// fails Required.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_PendingProspects_Email))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [EmailAddress(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.EmailAddressAttribute_Invalid))]
    public string Email { get; set; }
    /// <summary>
    /// Phone must pass PhoneAttribute's format test as well as the length and Required rules, so a
    /// 101-character value fails even when its format passes.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_PendingProspects_Phone))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [Phone(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PhoneAttribute_Invalid))]
    public string Phone { get; set; }
    /// <summary>
    /// Only the length rule applies here, so a null or empty dog name passes validation.
    /// </summary>
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    public string DogName { get; set; }
}
