/*
 * Organisation, start date and today's date for the flop reservation chart. Today and MaxRankCount
 * are fixed at construction, and MaxRankCount defaults to 0.
 */
namespace Lanrobex.App.Services.Dashboard.Parameters;

public class FlopReservationChartParameter(Guid organisationId, DateTime startDate, DateTime today, int maxRankCount = 0)
{
    public Guid OrganisationId { get; set; } = organisationId;
    public DateTime StartDate { get; set; } = startDate;
    public DateTime Today { get; } = today;
    public int MaxRankCount { get; } = maxRankCount;
}
