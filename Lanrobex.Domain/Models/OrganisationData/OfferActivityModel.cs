/*
 * Ties an activity to an offer with an optional unit count. The count is fixed at construction,
 * while both ids stay settable.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class OfferActivityModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid ActivityId { get; set; }
    public Guid OfferId { get; set; }
    public int? UnitCount { get; private set; }

    public OfferActivityModel() { }

    public OfferActivityModel(Guid id, Guid activityId, Guid offerId, int? unitCount)
    {
        Id = id;
        ActivityId = activityId;
        OfferId = offerId;
        UnitCount = unitCount;
    }
}
