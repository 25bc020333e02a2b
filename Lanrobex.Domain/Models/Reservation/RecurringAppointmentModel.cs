using Lanrobex.Domain.Enum;
using System.Diagnostics;

namespace Lanrobex.Domain.Models.Reservation
{
    /// <summary>
    /// <i>Should be</i> a base planning (schedule) model, which may produce <see cref="RegularAppointmentModel"/>.<br/>
    /// Inherited fields means that they should be copied to <see cref="RegularAppointmentModel"/>.
    /// </summary>
    /// <remarks>
    /// The produced <see cref="RegularAppointmentModel"/> by this planning's <see cref="RecurrenceRule"/> can still be modified/controlled.
    /// In that case <see cref="RegularAppointmentModel.RecurringAppointmentId"/> link <see cref="RegularAppointmentModel"/> to this <see cref="RecurringAppointmentModel"/>.
    /// </remarks>
    [DebuggerDisplay("[{" + nameof(Name) + "}, {" + nameof(StartDate) + "}, {" + nameof(RecurrenceRule) + "}]")]
    public class RecurringAppointmentModel:AppointmentBaseModel
    {
        /// <summary>
        /// The default! initializer only silences nullability. After the parameterless constructor
        /// this is still null until it is set.
        /// </summary>
        public string RecurrenceRule { get; set; } = default!;

        /// <summary>
        /// BaseModel's constructor still runs, so the instance starts enabled and not deleted.
        /// </summary>
        public RecurringAppointmentModel()
        {
        }


        /// <summary>
        /// Protected, so only derived types call it. Every argument but recurrenceRule goes to
        /// AppointmentBaseModel in the same order. Many neighbours share a type, so a swapped pair
        /// still compiles.
        /// </summary>
        protected RecurringAppointmentModel(Guid id, Guid organisationId, string name, DateTime startDate, int durationInMinutes, bool isDogRequired, string scheduleColorHex, bool isReservableByActiveClients, bool isReservableByInactiveClients, bool isReservableByProspects, int maxActiveClientCount, int maxInactiveClientCount, int maxProspectCount, string messageForActiveClients, string messageForInactiveClients, string messageForProspects, int? hourCountBeforeOpeningReservations, int? hourCountBeforeClosingReservations, int? hourCountBeforePreventingCancelations, bool isPriceShownToInactiveClients, bool isPriceShownToProspects, decimal? priceForInactiveClients, decimal? priceForProspects, Guid? locationId, Guid? organisationImageId, bool isIndividual, bool isOutOfQuotaReservationCountPerPerson, string recurrenceRule)
            : base(id, organisationId, name, startDate, durationInMinutes, isDogRequired, scheduleColorHex, isReservableByActiveClients, isReservableByInactiveClients, isReservableByProspects, maxActiveClientCount, maxInactiveClientCount, maxProspectCount, messageForActiveClients, messageForInactiveClients, messageForProspects, hourCountBeforeOpeningReservations, hourCountBeforeClosingReservations, hourCountBeforePreventingCancelations, isPriceShownToInactiveClients, isPriceShownToProspects, priceForInactiveClients, priceForProspects, locationId, organisationImageId, isIndividual, isOutOfQuotaReservationCountPerPerson)
        {
            // The rule is stored as given, without parsing or validation.
            RecurrenceRule = recurrenceRule;
        }
    }
}
