/*
 * Holds what a sync pull returns: organisations and users, reference lists such as breeds, levels
 * and durations, appointments, reservations, subscriptions and closures, plus an optional server
 * configuration. Each list starts empty and the configuration starts null. HasChanges and
 * GetChangesCount report whether the response holds anything counted as a change.
 */
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Application.Responses.ReferenceData;

using System.Collections.Generic;

namespace Lanrobex.Application.Responses.Sync
{
    public class SyncResponseData
    {
        /// <summary>
        /// Each initializer gives a non-null empty list, so code filling the response can call Add
        /// on any list without creating it first.
        /// </summary>
        public List<OrganisationDto> Organisations { get; set; } = new List<OrganisationDto>();
        public List<UserDto> Users { get; set; } = new List<UserDto>();
        public List<ClientDto> Clients { get; set; } = new List<ClientDto>();
        public List<DogDto> Dogs { get; set; } = new List<DogDto>();
        public List<BreedDto> Breeds { get; set; } = new List<BreedDto>();
        /// <summary>
        /// A single object rather than a list; null means none is sent, and GetChangesCount counts
        /// it as one change when present.
        /// </summary>
        public ServerAppConfigurationDto ServerAppConfiguration { get; set; }
        public List<OrganisationFieldConfigurationDto> OrganisationFieldConfigurations { get; set; } = new List<OrganisationFieldConfigurationDto>();
        public List<ActivityDto> Activities { get; set; } = new List<ActivityDto>();
        public List<DogLevelDto> DogLevels { get; set; } = new List<DogLevelDto>();
        public List<DurationDto> Durations { get; set; } = new List<DurationDto>();
        public List<LevelDto> Levels { get; set; } = new List<LevelDto>();
        public List<LocationDto> Locations { get; set; } = new List<LocationDto>();
        public List<NoteDto> Notes { get; set; } = new List<NoteDto>();
        public List<PaymentModeDto> PaymentModes { get; set; } = new List<PaymentModeDto>();
        public List<MembershipActivityDto> MembershipActivities { get; set; } = new List<MembershipActivityDto>();
        public List<MembershipDto> Memberships { get; set; } = new List<MembershipDto>();
        public List<OfferActivityDto> OfferActivities { get; set; } = new List<OfferActivityDto>();
        public List<OfferDto> Offers { get; set; } = new List<OfferDto>();
        public List<OrganisationImageDto> OrganisationImages { get; set; } = new List<OrganisationImageDto>();
        public List<RecurringAppointmentActivityDto> RecurringAppointmentActivities { get; set; } = new List<RecurringAppointmentActivityDto>();
        public List<RecurringAppointmentExceptionDto> RecurringAppointmentExceptions { get; set; } = new List<RecurringAppointmentExceptionDto>();
        public List<RecurringAppointmentLevelDto> RecurringAppointmentLevels { get; set; } = new List<RecurringAppointmentLevelDto>();
        public List<RecurringAppointmentPaymentModeDto> RecurringAppointmentPaymentModes { get; set; } = new List<RecurringAppointmentPaymentModeDto>();
        public List<RecurringAppointmentDto> RecurringAppointments { get; set; } = new List<RecurringAppointmentDto>();
        public List<RegularAppointmentActivityDto> RegularAppointmentActivities { get; set; } = new List<RegularAppointmentActivityDto>();
        public List<RegularAppointmentLevelDto> RegularAppointmentLevels { get; set; } = new List<RegularAppointmentLevelDto>();
        public List<RegularAppointmentPaymentModeDto> RegularAppointmentPaymentModes { get; set; } = new List<RegularAppointmentPaymentModeDto>();
        public List<RegularAppointmentDto> RegularAppointments { get; set; } = new List<RegularAppointmentDto>();
        public List<ReservationConfigurationDto> ReservationConfigurations { get; set; } = new List<ReservationConfigurationDto>();
        public List<ReservationDto> Reservations { get; set; } = new List<ReservationDto>();
        /// <summary>
        /// List of SubscriptionLanrobexDto under the name SubscriptionBaltos; GetChangesCount
        /// includes it.
        /// </summary>
        public List<SubscriptionLanrobexDto> SubscriptionBaltos { get; set; } = new List<SubscriptionLanrobexDto>();
        public List<ClosureDto> Closures { get; set; } = new List<ClosureDto>();
        public List<ClosureMessageDto> ClosureMessages { get; set; } = new List<ClosureMessageDto>();
        public List<ClosureReasonDto> ClosureReasons { get; set; } = new List<ClosureReasonDto>();

        /// <summary>
        /// Same as GetChangesCount being above zero, so a response holding records only in
        /// uncounted lists reports no changes.
        /// </summary>
        public bool HasChanges()
        {
            return GetChangesCount() > 0;
        }

        /// <summary>
        /// Adds the counts of twenty-five lists plus one for a non-null ServerAppConfiguration.
        /// Organisations, Users, PaymentModes, RecurringAppointmentPaymentModes,
        /// RegularAppointmentPaymentModes, Closures, ClosureMessages and ClosureReasons are not
        /// included, so filling only those leaves the total unchanged. Example: 3 reservations, 2
        /// notes and a configuration give 6. A null list throws NullReferenceException.
        /// </summary>
        public int GetChangesCount()
        {
            return Clients.Count +
                   Dogs.Count +
                   Breeds.Count +
                   OrganisationFieldConfigurations.Count +
                   Activities.Count +
                   DogLevels.Count +
                   Durations.Count +
                   Levels.Count +
                   Locations.Count +
                   MembershipActivities.Count +
                   Memberships.Count +
                   Notes.Count +
                   OfferActivities.Count +
                   Offers.Count +
                   OrganisationImages.Count +
                   RecurringAppointmentActivities.Count +
                   RecurringAppointmentExceptions.Count +
                   RecurringAppointmentLevels.Count +
                   RecurringAppointments.Count +
                   RegularAppointmentActivities.Count +
                   RegularAppointmentLevels.Count +
                   RegularAppointments.Count +
                   ReservationConfigurations.Count +
                   Reservations.Count +
                   (ServerAppConfiguration != null ? 1 : 0) +
                   SubscriptionBaltos.Count;
        }
    }
}
