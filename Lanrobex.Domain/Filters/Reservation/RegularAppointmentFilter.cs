/*
 * Extends the shared appointment criteria with a nullable cancellation flag, a recurring
 * appointment id and an OpenedAtDate value. OpenedAtDate is an immutable bundle of a date and two
 * hour counts, fixed at construction because its properties have getters only.
 */
using System;

namespace Lanrobex.Domain.Filters.Reservation;

public class RegularAppointmentFilter : AppointmentBaseFilter
{
    public RegularAppointmentFilter() : base()
    {
    }

    public RegularAppointmentFilter(AppointmentBaseFilter appointmentBase) : base(appointmentBase)
    {
    }

    public bool? IsCanceled { get; set; }
    public Guid? RecurringAppointmentId { get; set; }
    public OpenedAtDate OpenedAtDate { get; set; }
}

public class OpenedAtDate
{
    /// <summary>
    /// Stores the arguments without checks, so zero or negative hour counts pass through exactly as
    /// given.
    /// </summary>
    public OpenedAtDate(DateTime date, int defaultHourCountBeforeOpeningReservations, int defaultHourCountBeforeClosingReservations)
    {
        Date = date;
        DefaultHourCountBeforeOpeningReservations = defaultHourCountBeforeOpeningReservations;
        DefaultHourCountBeforeClosingReservations = defaultHourCountBeforeClosingReservations;
    }

    public DateTime Date { get; }
    public int DefaultHourCountBeforeOpeningReservations { get; }
    public int DefaultHourCountBeforeClosingReservations { get; }
}
