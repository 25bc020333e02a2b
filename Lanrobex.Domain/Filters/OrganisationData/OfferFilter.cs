/*
 * Adds one optional organisation identifier to the inherited filter settings, held as a nullable
 * Guid that starts null.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class OfferFilter : BaseFilter
    {
        #region Constructors

        public OfferFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
