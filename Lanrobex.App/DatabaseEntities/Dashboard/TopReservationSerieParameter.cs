/*
 * Bundles an organisation id, a start and end date, and a maximum rank count. MaxRankCount is
 * get-only, fixed at construction, and is 0 when the argument is omitted.
 */
namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class TopReservationSerieParameter
{
    public Guid OrganisationId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public int MaxRankCount { get; }

    public TopReservationSerieParameter(Guid organisationId, DateTime startDate, DateTime endDate, int maxRankCount = 0)
    {
        OrganisationId = organisationId;
        StartDate = startDate;
        EndDate = endDate;
        MaxRankCount = maxRankCount;
    }
}
