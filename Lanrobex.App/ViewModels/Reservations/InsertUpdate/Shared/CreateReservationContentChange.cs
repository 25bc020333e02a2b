/*
 * Holds the values collected when creating a reservation: the client, an optional dog and
 * membership activity, a cost in units, an optional price and the reservation channel, all
 * settable after construction.
 */
namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared
{
    using Lanrobex.Domain.Enum;
    using System;

    public class CreateReservationContentChange
    {
        /// <summary>
        /// Copies each argument into its property unchanged, with no checks, so a null dog id,
        /// activity id or price stays null.
        /// </summary>
        public CreateReservationContentChange(Guid clientId, Guid? dogId, Guid? membershipActivityId, int costInUnit, decimal? price, ReservationChannelEnum reservationChannel)
        {
            this.ClientId = clientId;
            this.DogId = dogId;
            this.MembershipActivityId = membershipActivityId;
            this.ReservationChannel = reservationChannel;
            this.CostInUnit = costInUnit;
            this.Price = price;
        }

        public Guid ClientId { get; set; }

        public Guid? DogId { get; set; }

        public Guid? MembershipActivityId { get; set; }

        public int CostInUnit { get; set; }

        public decimal? Price { get; set; }

        public ReservationChannelEnum ReservationChannel { get; set; }
    }
}
