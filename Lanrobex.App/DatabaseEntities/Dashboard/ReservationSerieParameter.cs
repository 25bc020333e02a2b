/*
 * Bundles an organisation id, a date range, a DateIntervalEnum value and an IsCanceled flag into
 * one parameter object. The constructor takes the flag last but assigns it before the interval.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class ReservationSerieParameter
{
    public Guid OrganisationId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public bool IsCanceled { get; set; }
    public DateIntervalEnum DateIntervalEnum { get; set; }

    public ReservationSerieParameter(Guid organisationId, DateTime? startDate, DateTime? endDate, DateIntervalEnum dateInterval, bool isCanceled)
    {
        OrganisationId = organisationId;
        // Each null bound is replaced with a far date, 1 January 2000 for StartDate and 1 January
        // 2200 for EndDate, so neither property is ever left unset.
        StartDate = startDate ?? new DateTime(2000, 1, 1);
        EndDate = endDate ?? new DateTime(2200, 1, 1);
        IsCanceled = isCanceled;
        DateIntervalEnum = dateInterval;
    }
}
