using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.ReservationService;
using OneOf;

namespace Lanrobex.App.Extensions;

/// <summary>
/// Reading of a planning item that is either an appointment or a closure.
/// </summary>
public static class AppointmentOrClosureExtensions
{
    public static bool IsAppointment(this OneOf<Appointment, ClosureEntity> appointmentOrClosure) => appointmentOrClosure.IsT0;

    /// <summary>
    /// AsT0 throws when the item is a closure; check IsAppointment first.
    /// </summary>
    public static Appointment AsAppointment(this OneOf<Appointment, ClosureEntity> appointmentOrClosure) => appointmentOrClosure.AsT0;

    public static bool IsClosure(this OneOf<Appointment, ClosureEntity> appointmentOrClosure) => appointmentOrClosure.IsT1;
}
