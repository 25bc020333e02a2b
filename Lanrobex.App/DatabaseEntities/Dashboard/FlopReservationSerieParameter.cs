/*
 * Bundles an organisation id, a start date, a reference date named Today and a maximum result
 * count. Today and MaxResultCount are get-only and fixed at construction, and the count is 0 when
 * omitted.
 */
namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class FlopReservationSerieParameter
{
    public Guid OrganisationId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime Today { get; }
    public int MaxResultCount { get; }

    public FlopReservationSerieParameter(Guid organisationId, DateTime startDate, DateTime today, int maxResultCount = 0)
    {
        OrganisationId = organisationId;
        StartDate = startDate;
        Today = today;
        MaxResultCount = maxResultCount;
    }
}
