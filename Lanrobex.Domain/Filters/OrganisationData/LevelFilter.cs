/*
 * Level criteria: optional organisation and organisation image identifiers, plus nullable default
 * puppy and default adult flags, each with null as a third, unset state.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class LevelFilter : BaseFilter
    {
        #region Constructors

        public LevelFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public bool? IsDefaultPuppy { get; set; }
        public bool? IsDefaultAdult { get; set; }
        public Guid? OrganisationImageId { get; set; }

        #endregion Properties
    }
}
