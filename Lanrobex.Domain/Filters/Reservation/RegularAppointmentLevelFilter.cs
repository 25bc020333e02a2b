/*
 * Regular appointment level criteria: optional organisation and level ids, plus regular
 * appointment ids given both as one nullable value and as a list that stays null until assigned.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class RegularAppointmentLevelFilter : BaseFilter
    {
        #region Constructors

        public RegularAppointmentLevelFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? LevelId { get; set; }
        public Guid? RegularAppointmentId { get; set; }
        public List<Guid> RegularAppointmentIds { get; set; }

        #endregion Properties
    }
}
