/*
 * Location criteria: nullable default and client address flags and an optional organisation
 * identifier; every property starts as null, which is distinct from false.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class LocationFilter : BaseFilter
    {
        #region Constructors

        public LocationFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public bool? IsDefault { get; set; }
        public bool? IsClientAddress { get; set; }
        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
