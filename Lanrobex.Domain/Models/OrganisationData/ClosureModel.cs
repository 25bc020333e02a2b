/*
 * Describes an organisation's closure period with its reason, an optional message and a message
 * start date, plus two flags that mark follow-up steps as performed.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class ClosureModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public Guid ClosureReasonId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string? Message { get; set; }
    public DateTime MessageStartDate { get; set; }
    public bool IsMembershipExtensionPerformed { get; set; }
    public bool IsMessagingClientsPerformed { get; set; }
}
