/*
 * Login payload whose Email and Password are checked by data annotations, with labels and error
 * messages taken from resource classes. The origin organisation and the request origin carry no
 * validation attributes.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Account;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class LoginRequest
{
    /// <summary>
    /// Email must be present, and an empty string fails Required. The value must also pass the
    /// EmailAddress format check.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Login_Email))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [EmailAddress(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.EmailAddressAttribute_Invalid))]
    public string Email { get; set; }
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Login_Password))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public string Password { get; set; }
    /// <summary>
    /// Nullable, so a login may come without an origin organisation.
    /// </summary>
    public Guid? OriginOrganisationId { get; set; }
    public RequestOriginEnum RequestOrigin { get; set; }
}
