/*
 * Wraps an AppointmentVm with what applies to one client: client type, optional client and dog
 * ids, remaining places, message, price display, reservability and whether levels are shown. The
 * enabled flag is copied by value from the wrapped appointment at construction, so later changes
 * to either object do not carry over to the other.
 */
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Application.Responses.Reservation
{
    public class ClientAppointmentVm : BaseVm
    {
        /// <summary>
        /// Ctor for deserialization.
        /// </summary>
        [Obsolete("Ctor for deserialization.")]
        public ClientAppointmentVm() : base(true)
        {
            
        }

        /// <summary>
        /// appointmentVm is dereferenced in the base call before anything else runs, so a null one
        /// throws NullReferenceException. A null reservability throws ArgumentNullException, and
        /// every other argument is stored as given.
        /// </summary>
        public ClientAppointmentVm(Guid? clientId, ClientTypeEnum clientType, Guid? dogId, AppointmentVm appointmentVm, int remainingClientCount, string message, bool isPriceShown, decimal? price, ClientReservabilityVm reservability, bool showLevelsToClients) : base(appointmentVm.IsEnabled)
        {
            ClientId = clientId;
            ClientType = clientType;
            DogId = dogId;
            AppointmentVm = appointmentVm;
            RemainingClientCount = remainingClientCount;
            Message = message;
            IsPriceShown = isPriceShown;
            Price = price;
            Reservability = reservability ?? throw new ArgumentNullException(nameof(reservability));
            ShowLevelsToClients = showLevelsToClients;
        }

        public Guid? ClientId { get; set; }
        public ClientTypeEnum ClientType { get; set; }
        public Guid? DogId { get; set; }
        public AppointmentVm AppointmentVm { get; set; }
        public int RemainingClientCount { get; set; }
        public string Message { get; set; }
        public bool IsPriceShown { get; set; }
        public decimal? Price { get; set; }
        public ClientReservabilityVm Reservability { get; set; }
        public bool ShowLevelsToClients { get; set; }
    }
}
