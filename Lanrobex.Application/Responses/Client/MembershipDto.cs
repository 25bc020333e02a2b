/*
 * Carries a membership's client, initial offer and date range. Name is the only validated field,
 * labelled and checked through the resource-backed attributes.
 */
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Resources;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Client;

public class MembershipDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public Guid? InitialDurationId { get; set; }
    public string? InitialOfferName { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Memberships_Name), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    /// <summary>
    /// EndDate is nullable while StartDate is not, so a membership may have no end date.
    /// </summary>
    public DateTime? EndDate { get; set; }


}
