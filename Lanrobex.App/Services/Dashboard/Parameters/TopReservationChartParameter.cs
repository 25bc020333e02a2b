/*
 * Organisation and date range for the top reservation chart. MaxRankCount is fixed at construction
 * and defaults to 0.
 */
namespace Lanrobex.App.Services.Dashboard.Parameters;

public class TopReservationChartParameter(Guid organisationId, DateTime startDate, DateTime endDate, int maxRankCount = 0)
{
    public Guid OrganisationId { get; set; } = organisationId;
    public DateTime StartDate { get; set; } = startDate;

    public DateTime EndDate { get; set; } = endDate;
    public int MaxRankCount { get; } = maxRankCount;
}
