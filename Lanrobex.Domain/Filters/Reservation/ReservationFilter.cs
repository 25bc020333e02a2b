/*
 * Reservation criteria: optional organisation, client and dog ids, lists of membership activity
 * and regular appointment ids, a minimum start date, and nullable flags for cancellation, client
 * status, prospect and quota.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Reservation
{
    public class ReservationFilter : BaseFilter
    {
        #region Constructors

        public ReservationFilter() : base()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid? OrganisationId { get; set; }
        public Guid? ClientId { get; set; }
        /// <summary>
        /// Unlike the other flags, this is a plain bool, so it starts as false and cannot be left
        /// unset.
        /// </summary>
        public bool IsDogFiltered { get; set; }
        public Guid? DogId { get; set; }
        public List<Guid> MembershipActivityIds { get; set; }
        public List<Guid> RegularAppointmentIds { get; set; }
        public bool? IsCanceled { get; set; }
        public DateTime? MinStartDate { get; set; }
        public bool? IsActiveClientReservation { get; set; }
        public bool? IsInactiveClientReservation { get; set; }
        public bool? IsProspectReservation { get; set; }
        public bool? IsOutOfQuotaReservationCountPerPerson { get; set; }

        #endregion Properties
    }
}
