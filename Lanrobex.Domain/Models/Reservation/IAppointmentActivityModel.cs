/*
 * Read-only link between an appointment entry and an activity, with its cost in units.
 */
namespace Lanrobex.Domain.Models.Reservation;

public interface IAppointmentActivityModel
{
    Guid Id { get; }
    Guid ActivityId { get; }
    int CostInUnit { get; }
}
