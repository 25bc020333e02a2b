/*
 * Organisation, date range and grouping interval for the member reservation chart, all of which
 * can be set after construction.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Dashboard.Parameters;

public class MemberReservationChartParameter(Guid organisationId, DateTime startDate, DateTime endDate, DateIntervalEnum dateInterval)
{
    public Guid OrganisationId { get; set; } = organisationId;
    public DateTime StartDate { get; set; } = startDate;
    public DateTime EndDate { get; set; } = endDate;
    public DateIntervalEnum DateIntervalEnum { get; set; } = dateInterval;
}
