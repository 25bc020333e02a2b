/*
 * Closure criteria: an optional organisation identifier, min and max bounds on end date, start
 * date and message start date, and a has-message flag.
 */
#region Usings

using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class ClosureFilter : BaseFilter
    {
        #region Constructors

        public ClosureFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public DateTime? MinEndDate { get; set; }
        public DateTime? MaxEndDate { get; set; }
        public DateTime? MinStartDate { get; set; }
        public DateTime? MaxStartDate { get; set; }
        public DateTime? MinMessageStartDate { get; set; }
        public DateTime? MaxMessageStartDate { get; set; }
        /// <summary>
        /// Nullable, so true, false and unset are three distinct states.
        /// </summary>
        public bool? HasMessage { get; set; }

        #endregion Properties
    }
}
