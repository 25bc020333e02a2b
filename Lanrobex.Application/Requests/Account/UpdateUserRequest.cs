/*
 * Holds a user's editable name and avatar, keyed by user and organisation. Only UserName carries
 * validation rules.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Account;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class UpdateUserRequest
{
    public Guid UserId { get; set; }
    public Guid OrganisationId { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_UpdateAccountRequest_UserName))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    public string UserName { get; set; }
    /// <summary>
    /// No attribute checks this string. Whether the avatar changed is carried by the separate flag
    /// below, not by this value.
    /// </summary>
    public string AvatarBase64 { get; set; }
    public bool HasAvatarBase64Changed { get; set; }
}
