using System;

namespace Lanrobex.Application.Responses.Reservation;

/// <summary>
/// By default, any recurring session reoccurs forever. This Dto allows to specify a list of exceptions that cancels the recurring session on specific date.
/// For instance this is most likely to represent the holidays of the year that puts a pause to the recurring session.
/// </summary>
#nullable disable
public class RecurringAppointmentExceptionDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RecurringAppointmentId { get; set; }
    /// <summary>
    /// Stored as a DateTime, so any time part is kept exactly as set.
    /// </summary>
    public DateTime ExceptionDate { get; set; }
}
