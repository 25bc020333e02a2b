/*
 * Recurring appointment orderings; None is value 0, so it is the default.
 */
namespace Lanrobex.Domain.Sorts.Reservation;

public enum RecurringAppointmentSortEnum
{
    None,
    CreationDateDesc
}
