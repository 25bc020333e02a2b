/*
 * Adds one optional organisation identifier to the inherited filter settings; the nullable Guid
 * stays null unless a caller sets it.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class ReservationConfigurationFilter : BaseFilter
    {
        #region Constructors

        public ReservationConfigurationFilter() : base() { }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
