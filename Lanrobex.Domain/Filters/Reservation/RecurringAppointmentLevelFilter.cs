/*
 * Recurring appointment level criteria: optional organisation and level ids, with recurring
 * appointment ids given both as a single nullable value and as a list that stays null until
 * assigned.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RecurringAppointmentLevelFilter : BaseFilter
    {
        #region Constructors

        public RecurringAppointmentLevelFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? LevelId { get; set; }
        public Guid? RecurringAppointmentId { get; set; }
        public List<Guid> RecurringAppointmentIds { get; set; }

        #endregion Properties
    }
}
