using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Reservation
{
    /// <summary>
    /// Client dog is optional in <see cref="RegularAppointmentModel.IsDogRequired"/>,
    /// but if present dog must belong to the client.
    /// </summary>
    public class ReservationModel : BaseModel
    {
        /// <summary>
        /// Outside the class, Id, ReservationDate, the three client-type flags, CostInUnit and
        /// Price are set only through the constructor. The links and cancellation fields stay
        /// editable.
        /// </summary>
        public Guid Id { get; private set; }
        public Guid ClientId { get; set; }
        public Guid? DogId { get; set; }
        public Guid RegularAppointmentId { get; set; }

        /// <summary>
        /// Only set by Back-Office.<br/>
        /// Reservations created client-side must have a <c>null</c> value.
        /// </summary>
        public ReservationChannelEnum? ReservationChannelEnum { get; set; }

        /// <summary>
        /// Only set by Back-Office for members of type <see cref="MembershipVariantEnum.MembershipCourse"/>.
        /// </summary>
        public Guid? MembershipActivityId { get; set; }

        public DateTimeOffset ReservationDate { get; private set; }

        /// <summary>
        /// GetClientType reads these in the order active, inactive, prospect, so if several are
        /// true the earlier one wins. If none is true, it throws.
        /// </summary>
        public bool IsActiveClientReservation { get; private set; }
        public bool IsInactiveClientReservation { get; private set; }
        public bool IsProspectReservation { get; private set; }

        /// <summary>
        /// Depends on <see cref="ClientTypeEnum"/> and <see cref="MembershipVariantEnum"/>.
        /// </summary>
        /// <related><see cref="ReservationModel.Price"/></related>
        public int CostInUnit { get; private set; }

        /// <summary>
        /// Depends on <see cref="ClientTypeEnum"/>.
        /// It's equal to <c>null</c> for <see cref="ClientTypeEnum.ActiveClient"/>,
        /// which uses <see cref="MembershipModel"/>.
        /// </summary>
        /// <related><see cref="ReservationModel.CostInUnit"/></related>
        public decimal? Price { get; private set; }

        public bool IsCanceled { get; set; }
        /// <summary>
        /// default! leaves this null after the parameterless constructor.
        /// </summary>
        public string CancelationMessage { get; set; } = default!;
        public Guid? CancelationUserId { get; set; }
        public DateTimeOffset? CancelationDate { get; set; }

        public ReservationModel()
        {
        }

        /// <summary>
        /// Stores every argument as given. It does not check that exactly one client-type flag is
        /// set, so a bad combination only surfaces in GetClientType.
        /// </summary>
        public ReservationModel(Guid id, Guid clientId, Guid? dogId, Guid regularAppointmentId, ReservationChannelEnum? reservationChannelEnum, Guid? membershipActivityId, DateTimeOffset reservationDate, bool isActiveClientReservation, bool isInactiveClientReservation, bool isProspectReservation, int costInUnit, decimal? price, bool isCanceled, string cancelationMessage, Guid? cancelationUserId, DateTimeOffset? cancelationDate)
        {
            Id = id;
            ClientId = clientId;
            DogId = dogId;
            RegularAppointmentId = regularAppointmentId;
            ReservationChannelEnum = reservationChannelEnum;
            MembershipActivityId = membershipActivityId;
            ReservationDate = reservationDate;
            IsActiveClientReservation = isActiveClientReservation;
            IsInactiveClientReservation = isInactiveClientReservation;
            IsProspectReservation = isProspectReservation;
            CostInUnit = costInUnit;
            Price = price;
            IsCanceled = isCanceled;
            CancelationMessage = cancelationMessage;
            CancelationUserId = cancelationUserId;
            CancelationDate = cancelationDate;
        }

        /// <returns>This reservation is of type <see cref="ClientTypeEnum"/></returns>
        /// <exception cref="ApplicationException">This reservation is neither of <see cref="ClientTypeEnum"/></exception>
        public ClientTypeEnum GetClientType()
        {
            if (IsActiveClientReservation) return ClientTypeEnum.ActiveClient;
            if (IsInactiveClientReservation) return ClientTypeEnum.InactiveClient;
            if (IsProspectReservation) return ClientTypeEnum.Prospect;
            // Reached whenever all three flags are false, as with an instance built by the
            // parameterless constructor.
            throw new ApplicationException("Reservation should be either an active, inactive or prospect reservation.");
        }
    }
}
