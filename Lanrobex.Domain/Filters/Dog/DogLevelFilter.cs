/*
 * Adds three optional identifiers, for organisation, dog and level, to the inherited filter
 * settings; each is a nullable Guid that stays null until assigned.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.Dog
{
    public class DogLevelFilter : BaseFilter
    {
        #region Constructors

        public DogLevelFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? DogId { get; set; }
        public Guid? LevelId { get; set; }

        #endregion Properties
    }
}
