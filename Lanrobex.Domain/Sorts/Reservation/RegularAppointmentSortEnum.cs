/*
 * Regular appointment orderings: None, the default zero value, or newest creation first.
 */
namespace Lanrobex.Domain.Sorts.Reservation;

public enum RegularAppointmentSortEnum
{
    None,
    CreationDateDesc
}
