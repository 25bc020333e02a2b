/*
 * Registration payload validated by data annotations, with display names and error messages from
 * resource classes. Email, password and its confirmation are required, while time zone, country
 * code and currency symbol go through custom validators. CaptchaToken carries no validation
 * attribute.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Account;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class RegisterRequest
{
    /// <summary>
    /// Email must be non-empty, at most 100 characters long, and pass the EmailAddress format
    /// check.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_Email))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [StringLength(maximumLength: 100, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    [EmailAddress(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.EmailAddressAttribute_Invalid))]
    public string Email { get; set; }
    /// <summary>
    /// Password must be present and satisfy PasswordValidator, whose rules live outside this class.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_Password))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [PasswordValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PasswordValidatorAttribute_Rules))]
    public string Password { get; set; }
    /// <summary>
    /// Compare checks this value for equality with Password. For example, "abc1" against "abc2"
    /// fails with the do-not-match message.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_ConfirmPassword))]
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    [Compare(nameof(Password), ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.PasswordCompareAttribute_DoNotMatch))]
    public string ConfirmPassword { get; set; }
    public string CaptchaToken { get; set; }
    /// <summary>
    /// TimeZoneId is not marked Required, so a missing time zone is rejected only if
    /// TimeZoneIdValidator itself rejects it.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_TimeZoneId))]
    [TimeZoneIdValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.TimeZoneIdValidatorAttribute_Invalid))]
    public string TimeZoneId { get; set; }
    /// <summary>
    /// The country code follows the same pattern, checked only by IsoCountryCodeValidator.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_IsoCountryCode))]
    [IsoCountryCodeValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.IsoCountryCodeValidatorAttribute_Invalid))]
    public string IsoCountryCode { get; set; }
    /// <summary>
    /// The currency symbol is likewise optional here and checked only by
    /// IsoCurrencySymbolValidator.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_Register_IsoCurrencySymbol))]
    [IsoCurrencySymbolValidator(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.IsoCurrencySymbolValidatorAttribute_Invalid))]
    public string IsoCurrencySymbol { get; set; }
}
