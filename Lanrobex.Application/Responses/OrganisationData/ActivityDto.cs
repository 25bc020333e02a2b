/*
 * Carries an organisation's activity. Name is required and labelled through resource strings, and
 * Required rejects null, empty or whitespace-only names.
 */
using Lanrobex.Application.Resources;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.OrganisationData;

public class ActivityDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Activities_Name), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string Name { get; set; }

}
