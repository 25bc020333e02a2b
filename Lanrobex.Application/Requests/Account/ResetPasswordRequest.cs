/*
 * Holds a new password, its confirmation and the user, token and origin data for a password reset.
 * Data-annotation attributes carry the validation rules, and labels and error messages are looked
 * up by name in the resource classes.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Account;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class ResetPasswordRequest
{
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_Password))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [PasswordValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PasswordValidatorAttribute_Rules))]
    public string Password { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_ConfirmPassword))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [Compare(nameof(Password), ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PasswordCompareAttribute_DoNotMatch))]
    public string ConfirmPassword { get; set; }
    /// <summary>
    /// No attribute checks the token, so an empty or null token still passes model validation.
    /// </summary>
    public string Token { get; set; }
    public Guid UserId { get; set; }
    /// <summary>
    /// Nullable, so a request can carry no originating organisation at all.
    /// </summary>
    public Guid? OriginOrganisationId { get; set; }
    public RequestOriginEnum RequestOrigin { get; set; }
}
