/*
 * Organisation and date range for the expired membership chart. MaxDetailCount defaults to 0 when
 * omitted and cannot change after construction.
 */
namespace Lanrobex.App.Services.Dashboard.Parameters;

public class ExpiredMembershipChartParameter
{
    public ExpiredMembershipChartParameter(Guid organisationId, DateTime startDate, DateTime endDate, int maxDetailCount = 0)
    {
        OrganisationId = organisationId;
        StartDate = startDate;
        EndDate = endDate;
        MaxDetailCount = maxDetailCount;
    }

    public Guid OrganisationId { get; set; }

    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }

    public int MaxDetailCount { get; }
}
