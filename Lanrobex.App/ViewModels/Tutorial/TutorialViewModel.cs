/*
 * Tracks which onboarding tutorial steps the current organisation has done and supplies the
 * localized texts shown for them. InitializeAsync loads the saved organisation first, then uses
 * its Id to query locations, activities, offers, memberships and individual and group
 * appointments, plus one client lookup, awaiting each in turn. From those results it derives one
 * boolean per step; the two web portal steps are read from local tutorial preferences instead. The
 * message properties only format resource strings and keep no state.
 */
using Lanrobex.App.Services.Preference;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Sorts.Client;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrobex.App.ViewModels.Tutorial
{
    public class TutorialViewModel : ViewModelBase
    {
        #region Variable

        /// <summary>
        /// One backing field per tutorial step; all start false and change only through
        /// InitializeAsync or a caller setting the matching property.
        /// </summary>
        private bool isOrganisationCompleted;

        private bool isLocationCompleted;

        private bool isActivityCompleted;

        private bool isOfferCompleted;

        private bool isCreateClientCompleted;

        private bool isMembershipCompleted;

        private bool isIndividualAppointmentCompleted;

        private bool isGroupAppointmentCompleted;

        private bool isWebPortalCompleted;

        private bool isLinkWebPortalCompleted;

        #endregion

        #region Message

        /// <summary>
        /// Each message fills a localized format template with other localized names, such as menu
        /// titles or the application name, and is rebuilt on every read.
        /// </summary>
        public String Tutorial_Settings_OrganisationTitle => String.Format(Resources_Strings.Tutorial_Settings_OrganisationTitleFormat, Resources_Strings.Settings_OrganisationTitle);

        public String Tutorial_Settings_OfferTitle => String.Format(Resources_Strings.Tutorial_Settings_OfferTitleFormat, Resources_Strings.Settings_OfferTitle);

        public String Tutorial_Settings_OfferMessage => String.Format(Resources_Strings.Tutorial_Settings_OfferMessageFormat, Resources_Strings.ApplicationName);

        public String Tutorial_Settings_LocationTitle => String.Format(Resources_Strings.Tutorial_Settings_LocationTitleFormat, Resources_Strings.Settings_LocationTitle);

        public String Tutorial_Settings_HeaderMessage => String.Format(Resources_Strings.Tutorial_Settings_HeaderMessageFormat, Resources_Strings.MenuMobile_Settings);

        public String Tutorial_Settings_ActivityTitle => String.Format(Resources_Strings.Tutorial_Settings_ActivityTitleFormat, Resources_Strings.Settings_ActivityTitle);

        public String Tutorial_Settings_ActivityMessage => String.Format(Resources_Strings.Tutorial_Settings_ActivityMessageFormat, Resources_Strings.ApplicationName);

        public String Tutorial_Planning_WebPortalMessagePart1 => String.Format(Resources_Strings.Tutorial_Planning_WebPortalMessagePart1Format, Resources_Strings.MenuMobile_Courses);
        /// <summary>
        /// This template is given four arguments, so it may use placeholders {0} to {3}; a higher
        /// index would make String.Format throw a FormatException.
        /// </summary>
        public String Tutorial_Planning_LinkWebPortalMessage => String.Format(Resources_Strings.Tutorial_Planning_LinkWebPortalMessageFormat, Resources_Strings.MenuMobile_Settings, Resources_Strings.Settings_ReservationTitle, Resources_Strings.Generic_CopyLink, Resources_Strings.Generic_Share);

        public String Tutorial_Planning_IndividualAppointmentMessage => String.Format(Resources_Strings.Tutorial_Planning_IndividualAppointmentMessageFormat, Resources_Strings.MenuMobile_Courses, Resources_Strings.Planning_MenuCreate_NewIndividualAppointment_Title);

        public String Tutorial_Planning_GroupAppointmentMessage => String.Format(Resources_Strings.Tutorial_Planning_GroupAppointmentMessageFormat, Resources_Strings.MenuMobile_Courses, Resources_Strings.Planning_MenuCreate_NewGroupAppointment_Title);

        public String Tutorial_Other_MessagePart3 => String.Format(Resources_Strings.Tutorial_Other_MessagePart3Format, Resources_Strings.MenuMobile_Contact);

        public String Tutorial_Other_MessagePart1 => String.Format(Resources_Strings.Tutorial_Other_MessagePart1Format, Resources_Strings.ApplicationName);

        public String Tutorial_Clients_CreateClientMessage => String.Format(Resources_Strings.Tutorial_Clients_CreateClientMessageFormat, Resources_Strings.MenuMobile_Clients);

        #endregion

        #region Properties

        public Boolean IsOrganisationCompleted
        {
            get => isOrganisationCompleted;

            set => SetProperty(ref isOrganisationCompleted, value);
        }

        public Boolean IsLocationCompleted
        {
            get => isLocationCompleted;

            set => SetProperty(ref isLocationCompleted, value);
        }

        public Boolean IsActivityCompleted
        {
            get => isActivityCompleted;

            set => SetProperty(ref isActivityCompleted, value);
        }

        public Boolean IsOfferCompleted
        {
            get => isOfferCompleted;

            set => SetProperty(ref isOfferCompleted, value);
        }

        public Boolean IsCreateClientCompleted
        {
            get => isCreateClientCompleted;

            set => SetProperty(ref isCreateClientCompleted, value);
        }

        public Boolean IsMembershipCompleted
        {
            get => isMembershipCompleted;

            set => SetProperty(ref isMembershipCompleted, value);
        }

        public Boolean IsIndividualAppointmentCompleted
        {
            get => isIndividualAppointmentCompleted;

            set => SetProperty(ref isIndividualAppointmentCompleted, value);
        }

        public Boolean IsGroupAppointmentCompleted
        {
            get => isGroupAppointmentCompleted;

            set => SetProperty(ref isGroupAppointmentCompleted, value);
        }

        public Boolean IsWebPortalCompleted
        {
            get => isWebPortalCompleted;

            set => SetProperty(ref isWebPortalCompleted, value);
        }

        public Boolean IsLinkWebPortalCompleted
        {
            get => isLinkWebPortalCompleted;

            set => SetProperty(ref isLinkWebPortalCompleted, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Loads nothing; every flag stays false until InitializeAsync has run.
        /// </summary>
        public TutorialViewModel()
        {

        }

        #endregion  

        #region Method

        /// <summary>
        /// The organisation must be loaded first because its Id goes into every later filter except
        /// the client one. Flags are assigned only after all queries return, so if any call throws,
        /// the flags keep their previous values while the finally block still ends the busy state.
        /// </summary>
        public async Task InitializeAsync()
        {
            IsBusy = true;

            // Every query sets IncludeDeleted, so records deleted since still count toward
            // completion.
            try
            {
                // Organisation
                var organisation = await AccountService.GetSavedAccountOrganisationAsync();

                // Location
                var locations = await OrganisationDataService.GetAllLocationsAsync(new LocationFilter()
                {
                    IncludeDeleted = true,
                    IsClientAddress = false,
                    OrganisationId = organisation.Id
                });

                // Activity
                var activities = await OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter()
                {
                    IncludeDeleted = true,
                    OrganisationId = organisation.Id
                });

                // Offer
                var offers = await OrganisationDataService.GetAllOffersAsync(new OfferFilter()
                {
                    IncludeDeleted = true,
                    OrganisationId = organisation.Id
                });

                // Client
                var client = (await ClientService.GetAllAsync(new ClientFilter()
                {
                    IncludeDeleted = true
                }, ClientSortEnum.LastNameFirstName, 1)).FirstOrDefault();

                // Membership type
                var membership = (await MembershipService.GetAllAsync(new MembershipFilter()
                {
                    IncludeDeleted = true,
                    OrganisationId = organisation.Id
                }, maxResultCount: 1)).FirstOrDefault();

                // Appointment individual
                var individualAppointment = (await ReservationService.GetAllAppointmentBaseAsync(new AppointmentBaseFilter()
                {
                    IncludeDeleted = true,
                    OrganisationId = organisation.Id,
                    IsIndividual = true
                }, maxResultCount: 1)).FirstOrDefault();

                // Appointment group
                var appointment = (await ReservationService.GetAllAppointmentBaseAsync(new AppointmentBaseFilter()
                {
                    IncludeDeleted = true,
                    OrganisationId = organisation.Id,
                    IsIndividual = false
                }, maxResultCount: 1)).FirstOrDefault();

                // Is tutorial completed
                IsOrganisationCompleted = !String.IsNullOrEmpty(organisation.Name);

                // Any location counts, including deleted ones; client addresses are excluded by
                // the filter.
                IsLocationCompleted = locations.Any();

                // The default values are never compared, because the Count < 2 test on the next
                // step short-circuits before they are read.
                var maxActivity = activities.Count > 0 ? activities.Max(o => o.CreationDate) : default;
                var minActivity = activities.Count > 0 ? activities.Min(o => o.CreationDate) : default;

                // Zero or one activity counts as done; with two or more, creation dates must span
                // more than 10 seconds. Example: activities created at 10:00:00 and 10:00:05 span
                // 5 s, giving false; at 10:00:00 and 10:00:30 they span 30 s, giving true.
                IsActivityCompleted = activities.Count < 2 || maxActivity.Subtract(minActivity).TotalSeconds > 10;

                var maxOffer = offers.Count > 0 ? offers.Max(o => o.CreationDate) : default;
                var minOffer = offers.Count > 0 ? offers.Min(o => o.CreationDate) : default;

                // Same rule as activities: under two offers, or creation dates more than 10
                // seconds apart.
                IsOfferCompleted = offers.Count < 2 || maxOffer.Subtract(minOffer).TotalSeconds > 10;

                // These four steps count as done once their query returned at least one record.
                IsCreateClientCompleted = client != null;

                IsMembershipCompleted = membership != null;

                IsIndividualAppointmentCompleted = individualAppointment != null;

                IsGroupAppointmentCompleted = appointment != null;

                // Web portal steps come from local preferences rather than the server.
                IsWebPortalCompleted = TutorialPreferences.IsWebPortalCompleted;

                IsLinkWebPortalCompleted = TutorialPreferences.IsLinkWebPortalCompleted;
            }
            finally
            {
                // Runs even when a query throws, so callers see IsInitialized true after a failed
                // load too.
                IsBusy = false;
                IsInitialized = true;
            }
        }
        #endregion
    }
}
