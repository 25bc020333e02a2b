/*
 * Adds an optional organisation identifier and a nullable default flag to the inherited filter
 * settings; both start null, which is distinct from false.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class PaymentModeFilter : BaseFilter
    {
        #region Constructors

        public PaymentModeFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public bool? IsDefault { get; set; }

        #endregion Properties
    }
}
