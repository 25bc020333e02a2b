/*
 * Adds optional organisation, activity and offer identifiers to the inherited filter settings;
 * each is a nullable Guid, null until a caller assigns it.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class OfferActivityFilter : BaseFilter
    {
        #region Constructors

        public OfferActivityFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? ActivityId { get; set; }
        public Guid? OfferId { get; set; }

        #endregion Properties
    }
}
