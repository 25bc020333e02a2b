/*
 * Declares no criteria of its own and uses only the inherited filter settings.
 */
#region Usings

using Lanrobex.Domain.Bases.Collections;

#endregion Usings

namespace Lanrobex.Domain.Filters.ReferenceData
{
    public class DurationFilter : BaseFilter
    {
        #region Constructors

        public DurationFilter() : base() { }

        #endregion Constructors
    }
}
