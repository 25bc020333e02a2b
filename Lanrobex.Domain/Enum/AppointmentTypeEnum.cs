/*
 * Appointment kinds, Regular or Recurring, as returned by ToAppointmentTypeEnum.
 */
namespace Lanrobex.Domain.Enum;

public enum AppointmentTypeEnum
{
    Regular,
    Recurring
}
