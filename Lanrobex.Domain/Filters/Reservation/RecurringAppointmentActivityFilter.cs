/*
 * Recurring appointment activity criteria: a single nullable recurring appointment id and a list
 * of such ids are kept side by side, along with optional activity and organisation identifiers.
 * The list stays null until assigned.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RecurringAppointmentActivityFilter : BaseFilter
    {
        #region Constructors

        public RecurringAppointmentActivityFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? RecurringAppointmentId { get; set; }
        public List<Guid> RecurringAppointmentIds { get; set; }
        public Guid? ActivityId { get; set; }
        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
