/*
 * Four ways an appointment edit starts; ToAppointmentTypeEnum maps each to an appointment type or
 * null.
 */
using Lanrobex.Domain.Exceptions;

namespace Lanrobex.Domain.Enum;

public enum AppointmentEditModeEnum
{
    ModifyRegularAppointment,
    ModifyRecurringAppointment,
    CreateNewInstanceOfRecurringAppointment,
    CreateNewAppointment
}
