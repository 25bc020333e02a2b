/*
 * Returns only an organisation id, set through the constructor or afterwards.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class OrganisationResponse
{
    public OrganisationResponse() { }

    public OrganisationResponse(Guid organisationId)
    {
        OrganisationId = organisationId;
    }

    public Guid OrganisationId { get; set; }
}
