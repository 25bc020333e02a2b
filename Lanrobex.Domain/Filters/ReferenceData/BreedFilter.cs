/*
 * Declares no criteria of its own and relies entirely on the inherited filter settings.
 */
#region Usings

using Lanrobex.Domain.Bases.Collections;

#endregion Usings

namespace Lanrobex.Domain.Filters.ReferenceData
{
    public class BreedFilter : BaseFilter
    {
        #region Constructors

        public BreedFilter() : base() { }

        #endregion Constructors
    }
}
