/*
 * Carries the organisation id, the date range and the DateIntervalEnum grouping used to request
 * one series of figures.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class NewMembershipSerieParameter
{
    public Guid OrganisationId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public DateIntervalEnum DateIntervalEnum { get; set; }

    public NewMembershipSerieParameter(Guid organisationId, DateTime? startDate, DateTime? endDate, DateIntervalEnum dateInterval)
    {
        OrganisationId = organisationId;
        // Null bounds fall back to fixed far limits, 1 January 2000 for the start and 1 January
        // 2200 for the end. Passing nulls for both thus spans that whole range.
        StartDate = startDate ?? new DateTime(2000, 1, 1);
        EndDate = endDate ?? new DateTime(2200, 1, 1);
        DateIntervalEnum = dateInterval;
    }
}
