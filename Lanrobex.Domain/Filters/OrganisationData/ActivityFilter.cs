/*
 * Adds one optional organisation identifier to the inherited filter settings; being a nullable
 * Guid, it can be left unset.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class ActivityFilter : BaseFilter
    {
        #region Constructors

        public ActivityFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
