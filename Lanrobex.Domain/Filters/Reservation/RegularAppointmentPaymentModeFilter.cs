/*
 * Regular appointment payment mode criteria: optional organisation and payment mode ids, plus
 * regular appointment ids given both as one nullable value and as a list that is null until
 * assigned.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RegularAppointmentPaymentModeFilter : BaseFilter
    {
        #region Constructors

        public RegularAppointmentPaymentModeFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? PaymentModeId { get; set; }
        public Guid? RegularAppointmentId { get; set; }
        public List<Guid> RegularAppointmentIds { get; set; }

        #endregion Properties
    }
}
