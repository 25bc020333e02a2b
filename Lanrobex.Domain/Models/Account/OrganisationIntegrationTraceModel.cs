/*
 * Records, for one organisation, when the integrated web portal was last used. The timestamp is
 * nullable, so a trace can exist with no use recorded.
 */
namespace Lanrobex.Domain.Models.Account;

public class OrganisationIntegrationTraceModel
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public DateTimeOffset? LastUseOfIntegratedWebPortal { get; set; }

    public OrganisationIntegrationTraceModel() { }

    public OrganisationIntegrationTraceModel(Guid id, Guid organisationId, DateTimeOffset? lastUseOfIntegratedWebPortal)
    {
        Id = id;
        OrganisationId = organisationId;
        LastUseOfIntegratedWebPortal = lastUseOfIntegratedWebPortal;
    }
}
