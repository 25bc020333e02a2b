/*
 * Names an offer within an organisation with an optional duration id. The name is set only by the
 * constructor, while both ids are set publicly.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class OfferModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string Name { get; private set; }
    public Guid? DurationId { get; set; }

    public OfferModel() { }

    public OfferModel(Guid id, Guid organisationId, string name, Guid? durationId)
    {
        Id = id;
        OrganisationId = organisationId;
        Name = name;
        DurationId = durationId;
    }
}
