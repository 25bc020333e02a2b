/*
 * Names an activity within an organisation. Id and Name are fixed by the constructor, while
 * OrganisationId stays publicly settable.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class ActivityModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string Name { get; private set; }

    public ActivityModel() { }

    public ActivityModel(Guid id, Guid organisationId, string name)
    {
        Id = id;
        OrganisationId = organisationId;
        Name = name;
    }
}
