/*
 * Recurring appointment payment mode criteria: optional organisation and payment mode ids, plus
 * recurring appointment ids given both as one nullable value and as a list that is null until
 * assigned.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RecurringAppointmentPaymentModeFilter : BaseFilter
    {
        #region Constructors

        public RecurringAppointmentPaymentModeFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? PaymentModeId { get; set; }
        public Guid? RecurringAppointmentId { get; set; }
        public List<Guid> RecurringAppointmentIds { get; set; }

        #endregion Properties
    }
}
