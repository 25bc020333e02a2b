/*
 * Defines no extra criteria; only the settings inherited from the base filter apply here.
 */
#region Usings

using Lanrobex.Domain.Bases.Collections;

#endregion Usings

namespace Lanrobex.Domain.Filters.ReferenceData
{
    public class ClosureReasonFilter : BaseFilter
    {
        #region Constructors

        public ClosureReasonFilter() : base() { }

        #endregion Constructors
    }
}
