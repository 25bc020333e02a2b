/*
 * Links an offer to an activity with an optional unit count.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class OfferActivityDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid ActivityId { get; set; }
    public Guid OfferId { get; set; }
    public int? UnitCount { get; set; }

}
