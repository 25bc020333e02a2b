/*
 * Adds two optional identifiers, for organisation and closure reason, to the inherited filter
 * settings; both are nullable Guids that default to null.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class ClosureMessageFilter : BaseFilter
    {
        #region Constructors

        public ClosureMessageFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? ClosureReasonId { get; set; }

        #endregion Properties
    }
}
