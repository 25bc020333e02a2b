/*
 * Describes a client's membership with its name, a start date and an optional end date, the name
 * of the offer it began from, and an optional initial duration id. All properties are publicly
 * settable.
 */
namespace Lanrobex.Domain.Models.Client;

public class MembershipModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public Guid? InitialDurationId { get; set; }
    public string InitialOfferName { get; set; }
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    public MembershipModel() { }

    public MembershipModel(Guid id, Guid clientId, Guid? initialDurationId, string initialOfferName, string name, DateTime startDate, DateTime? endDate)
    {
        Id = id;
        ClientId = clientId;
        InitialDurationId = initialDurationId;
        InitialOfferName = initialOfferName;
        Name = name;
        StartDate = startDate;
        EndDate = endDate;
    }

}
