/*
 * Adds nothing to the shared appointment criteria; its second constructor copies an existing base
 * filter's settings and shares that filter's two id lists by reference.
 */
#region Usings


#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RecurringAppointmentFilter : AppointmentBaseFilter
    {
        #region Constructors

        public RecurringAppointmentFilter() : base()
        {
        }

        public RecurringAppointmentFilter(AppointmentBaseFilter appointmentBase) : base(appointmentBase)
        {
        }

        #endregion Constructors
    }
}
