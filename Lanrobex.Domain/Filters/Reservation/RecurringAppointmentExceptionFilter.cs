/*
 * Recurring appointment exception criteria: an optional organisation id, a list of recurring
 * appointment ids that is null until assigned, and a single recurring appointment id.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RecurringAppointmentExceptionFilter : BaseFilter
    {
        #region Fields

        /// <summary>
        /// This is a public field, not a property, but like the properties it defaults to null.
        /// </summary>
        public Guid? RecurringAppointmentId;

        #endregion Fields

        #region Constructors

        public RecurringAppointmentExceptionFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public List<Guid> RecurringAppointmentIds { get; set; }

        #endregion Properties
    }
}
