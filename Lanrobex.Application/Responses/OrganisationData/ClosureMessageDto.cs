/*
 * Holds an organisation's message format for one closure reason. MessageFormat is required and
 * labelled through resource strings.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

using Lanrobex.Application.Resources;
using System.ComponentModel.DataAnnotations;

public class ClosureMessageDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public Guid ClosureReasonId { get; set; }
    
    /// <summary>
    /// Required rejects null, empty and whitespace-only formats, so an empty message format fails
    /// validation.
    /// </summary>
    [Display(Name = nameof(Resources_Strings.FieldLabel_ClosureMessage_MessageFormat), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string MessageFormat { get; set; }

}
