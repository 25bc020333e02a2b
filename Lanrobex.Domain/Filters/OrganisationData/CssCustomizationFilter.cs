/*
 * Adds a single optional organisation identifier to the inherited filter settings; as a nullable
 * Guid it is null when unset.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class CssCustomizationFilter : BaseFilter
    {
        #region Constructors

        public CssCustomizationFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
