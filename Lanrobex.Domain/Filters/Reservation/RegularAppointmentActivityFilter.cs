/*
 * Regular appointment activity criteria: an optional activity id, a single nullable regular
 * appointment id alongside a list of such ids, and an optional organisation id; the list starts
 * null.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RegularAppointmentActivityFilter : BaseFilter
    {
        #region Constructors

        public RegularAppointmentActivityFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? ActivityId { get; set; }
        public Guid? RegularAppointmentId { get; set; }
        public List<Guid> RegularAppointmentIds { get; set; }
        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
