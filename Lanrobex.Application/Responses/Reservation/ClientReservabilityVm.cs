/*
 * Records whether a client can reserve an appointment through two factories that fill separate
 * fields. NotReservable sets only a reason. Reservable sets the membership activity id, the
 * membership and activity names and the unit cost. The public setters let deserializers fill any
 * mix of fields.
 */
using System;

namespace Lanrobex.Application.Responses.Reservation
{
    #nullable disable
    public class ClientReservabilityVm
    {
        [Obsolete("Ctor for deserialization only. Use ClientReservabilityVm.NotReservable(..) or ClientReservabilityVm.Reservable()")]
        public ClientReservabilityVm()
        {

        }

        /// <summary>
        /// Private, so that code outside deserialization builds instances only through the
        /// factories, and each new instance keeps IsReservable consistent with the field group that
        /// is set.
        /// </summary>
        private ClientReservabilityVm(bool isReservable, string reasonNotReservable, Guid? membershipActivityForActiveClientReservation, string membershipName, string activityName, int? costInUnit)
        {
            IsReservable = isReservable;
            ReasonNotReservable = reasonNotReservable;
            MembershipActivityIdForActiveClientReservation = membershipActivityForActiveClientReservation;
            MembershipName = membershipName;
            ActivityName = activityName;
            CostInUnit = costInUnit;
        }

        public bool IsReservable { get; set; }
        public string ReasonNotReservable { get; set; }
        public Guid? MembershipActivityIdForActiveClientReservation { get; set; }
        public string MembershipName { get; set; }
        public string ActivityName { get; set; }
        public int? CostInUnit { get; set; }

        /// <summary>
        /// For example, NotReservable("Full") gives IsReservable false, that reason, and null for
        /// the four reservation fields.
        /// </summary>
        public static ClientReservabilityVm NotReservable(string reason)
        {
            return new ClientReservabilityVm(false, reason, null, null, null, null);
        }

        /// <summary>
        /// Any of the four arguments may be null; ReasonNotReservable is set to null here.
        /// </summary>
        public static ClientReservabilityVm Reservable(Guid? membershipActivityId, string membershipName, string activityName, int? costInUnit)
        {
            return new ClientReservabilityVm(true, null, membershipActivityId, membershipName, activityName, costInUnit);
        }
    }
}
