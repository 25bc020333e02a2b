using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Reservation;

/// <summary>
/// An Recurring Appointment concerns a whole group and is used to schedule group sessions. Additionnaly, you can allow
/// clients to book themselves an appointment during a period you defined as the evaluation period.
/// Versions prior to 15 had weekly and monthly as well, those are simply copies but have been regularized into a single RecurringAppointment.
/// </summary>
#nullable disable
public class RecurringAppointmentDto : AppointmentBaseDto
{
    /// <summary>
    /// Kept as text. This type neither parses nor validates it, so a null or empty rule passes
    /// through.
    /// </summary>
    public string RecurrenceRule { get; set; }
}
