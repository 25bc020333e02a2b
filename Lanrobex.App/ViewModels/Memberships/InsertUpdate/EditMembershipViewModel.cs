/*
 * Holds the editable state of one membership (name, start date, optional end date, enabled flag,
 * message and activity rows) and turns it into a MembershipChange for a caller to save. The
 * constructor takes a membership id to edit, an offer id to create from, or neither for a blank
 * new membership. InitializeAsync must then run, either to load the fields from storage or from
 * the offer, or to set today as the start date. ValidateAll is expected to pass before
 * GetMembershipChangeAsync is called. That method re-reads the stored membership and offer and
 * marks each record as a pending insert or a pending update. Nothing is saved here.
 */
using Lanrobex.Application.Responses.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Settings.Activity.Popup;
using Lanrobex.App.Views.Settings.Activity.Popup;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.InsertUpdate
{
    /// <summary>
    /// Encapsulates all application logic for editing memberships.
    /// Conform Mvvm pattern, this object should never perform the save operation.
    /// It is the parents responsibility to read the data and save it.
    /// </summary>
    public class EditMembershipViewModel : ViewModelBase
    {
        /// <summary>
        /// Name and message are created as required strings, and the name also gets a
        /// data-annotation rule in AddValidations.
        /// </summary>
        private ValidatableString name = new ValidatableString(required: true);
        private ValidatableObject<DateTime?> startDate = new ValidatableObject<DateTime?>();
        private ValidatableObject<DateTime?> endDate = new ValidatableObject<DateTime?>();
        /// <summary>
        /// When this is false, the end date is neither validated in ValidateAll nor written by
        /// GetMembershipChangeAsync.
        /// </summary>
        private bool hasValidityLimit;
        private ObservableCollection<EditMembershipActivityViewModel> memberShipActivities = new ObservableCollection<EditMembershipActivityViewModel>();
        private ValidatableString message = new ValidatableString(required: true);
        private bool showFieldMessage;
        private bool isEnabled = true; //Always default to true
        private Guid? offerId; //based on the offerId

        public ValidatableString Name
        {
            get { return this.name; }
            set { this.SetProperty(ref this.name, value); }
        }

        // Formatted dates with examples based on current date
        public string StartDatePlaceholder => string.Format(Resources_Strings.FieldPlaceholder_ExampleDateFormat, DateTime.Today.ToString("dd/MM/yyyy"));
        /// <summary>
        /// AddMonths clamps to the last day of a shorter month, so starting from the 31st the
        /// example may end on the 30th or the 28th.
        /// </summary>
        public string EndDatePlaceholder => string.Format(Resources_Strings.FieldPlaceholder_ExampleDateFormat, DateTime.Today.AddMonths(3).ToString("dd/MM/yyyy"));

        public ValidatableObject<DateTime?> StartDate
        {
            get { return this.startDate; }
            set { this.SetProperty(ref this.startDate, value); }
        }

        public bool HasValidityLimit
        {
            get { return this.hasValidityLimit; }
            set { this.SetProperty(ref this.hasValidityLimit, value); }
        }

        public ValidatableObject<DateTime?> EndDate
        {
            get { return this.endDate; }
            set { this.SetProperty(ref this.endDate, value); }
        }

        public ObservableCollection<EditMembershipActivityViewModel> MemberShipActivities
        {
            get { return this.memberShipActivities; }
            set { this.SetProperty(ref this.memberShipActivities, value); }
        }

        public ValidatableString Message
        {
            get { return this.message; }
            set { this.SetProperty(ref this.message, value); }
        }
        public bool ShowFieldMessage
        {
            get { return this.showFieldMessage; }
            set { this.SetProperty(ref this.showFieldMessage, value); }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.SetProperty(ref this.isEnabled, value); }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="EditMembershipViewModel" /> class.
        /// <param name="membershipId">The membershipId to initialize</param>
        /// <param name="offerId">The offerId to create a new membership from</param>
        /// </summary>
        public EditMembershipViewModel(Guid? membershipId, Guid? offerId)
        {
            // Editing an existing membership and creating one from an offer are exclusive. Passing
            // neither is allowed and gives a blank new membership.
            if (membershipId.HasValue && offerId.HasValue)
            {
                throw new ArgumentException($"Both membershipId and offerId cannot be not null with editing a membership");
            }
            this.MembershipId = membershipId;
            this.OfferId = offerId;
            this.AddValidations();

            //dependencies
            this.StartDate.PropertyChanging += (sender, e) =>
            {
                // EndDate's rule compares against StartDate.Value, so a change to the start date
                // re-runs the end date validation to refresh its error.
                this.EndDate.Validate();
            };
        }

        public ICommand AddMembershipActivityCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    IsBusy = true;
                    try
                    {
                        // Only enabled, non-deleted activities are offered, minus any that already
                        // have a non-deleted row, so an activity whose row was removed can be
                        // picked again.
                        List<ActivityEntity> activityEntities = (await this.OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter()
                        {
                            IncludeDeleted = false,
                            IncludeDisabled = false
                        }))
                            .Where(activity => this.MemberShipActivities.FirstOrDefault(ma => !ma.IsDeleted && ma.ActivityId == activity.Id) == null)
                            .ToList();

                        // When nothing is left to add, the user is told so and no popup opens.
                        if (activityEntities.Count == 0)
                        {
                            await this.DialogService.ShowModalOkAsync(Resources_Strings.EditMembership_ActivityNoneRemainingTitle,
                                Resources_Strings.EditMembership_ActivityNoneRemainingDescription);
                            return;
                        }

                        var viewModel = new PopupActivityListViewModel(Resources_Strings.EditMembership_SelectActivityTitle,
                            Resources_Strings.EditMembership_SelectActivitySubTitle,
                            activityEntities, null,
                            okButtonText: Resources_Strings.EditMembership_PopupActivity_AddButtonText);
                        var popup = new _PopupActivityList(viewModel);

                        await this.NavigationService.PushPopupAsync(popup);
                        // Waits until the popup closes. Only an OK result adds rows; any other
                        // result leaves the list untouched.
                        var result = await popup.PopupClosedTask;
                        if (result == OKCancelEnum.OK)
                        {
                            foreach (PopupActivityItemViewModel selectedActivity in viewModel.SelectedActivities)
                            {
                                // New rows have no stored MembershipActivity, which later marks
                                // them as pending inserts, and they start with unlimited units.
                                var itemViewModel = new EditMembershipActivityViewModel()
                                {
                                    HasLimitedUnits = false,
                                    MembershipActivity = null,
                                    IsDeleted = false,
                                    ActivityId = selectedActivity.Id,
                                    ActivityName = selectedActivity.Name
                                };
                                // An unlimited row carries an empty unit count text.
                                itemViewModel.RemainingUnitCount.Value = String.Empty;
                                this.MemberShipActivities.Add(itemViewModel);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        await this.ExceptionService.HandleExceptionAsync(ex);
                    }
                    finally { IsBusy = false; }
                });
            }
        }
        /// <summary>
        /// Without a membership id a new membership is being created, either from an offer or
        /// blank.
        /// </summary>
        public bool IsInsert => !this.MembershipId.HasValue;
        public Guid? MembershipId { get; private set; }

        public Guid? OfferId {
            get
            {
                return offerId;
            }
            private set
            {
                SetProperty(ref offerId, value);
                // IsBasedOnOffer is derived from OfferId, so it is announced whenever the id is
                // set.
                OnPropertyChanged(nameof(IsBasedOnOffer));
            }
        }

        public bool IsBasedOnOffer => OfferId.HasValue;
        private void AddValidations()
        {
            // The rule validates a MembershipDto built from the current name, so the name must
            // meet the data annotations on the DTO's Name member, with the localized label used in
            // the messages.
            this.Name.Validations.Add(new DataAnnotationValidationRule<string?>(() => new ValidationContext(new MembershipDto() { Name = this.name.Value })
            {
                MemberName = nameof(MembershipDto.Name),
                DisplayName = Resources_Strings.FieldLabel_Memberships_Name
            }));
            this.StartDate.Validations.Add(new IsNotNullRule<DateTime?>());
            this.EndDate.Validations.Add(new IsNotNullRule<DateTime?>());
            // The end date must not fall before the start date. The rule reads StartDate.Value
            // each time it runs, so it always compares against the current start.
            this.EndDate.Validations.Add(new IsGreaterOrEqualDateRule(Resources_Strings.FieldLabel_Memberships_StartDate, () => this.StartDate.Value, true));
        }

        /// <summary>
        /// Validate all items in page
        /// </summary>
        /// <returns></returns>
        public bool ValidateAll()
        {
            // The checks run in order and stop at the first failure because of &&, so later fields
            // keep their previous error state. The end date is checked only when a limit is set.
            // At least one non-deleted activity row must exist, and every row, deleted ones
            // included, must pass its own ValidateAll.
            return StartDate.Validate() &&
                Name.Validate() &&
                (!HasValidityLimit || EndDate.Validate()) &&
                Message.Validate() &&
                (MemberShipActivities.Where(o => !o.IsDeleted).Any() && MemberShipActivities.All(membershipActivity => membershipActivity.ValidateAll()));
        }

        /// <summary>
        /// This function should be called when the page is loaded with open existing membership
        /// </summary>
        public async Task InitializeAsync()
        {
            // The membership id takes precedence over the offer id; the constructor already
            // prevents both from being set.
            if (this.MembershipId.HasValue)
            {
                await InitializeFromMembershipAsync(this.MembershipId.Value);
            }
            else if (this.OfferId.HasValue)
            {
                await InitializeFromOfferAsync(this.OfferId.Value);
            }
            else
            {
                // For a blank new membership, the start is today at midnight and the end is left
                // empty.
                StartDate.Value = DateTime.Now.Date;
                EndDate.Value = null;
            }
        }

        /// <summary>
        /// Based on offerId
        /// </summary>
        private async Task InitializeFromOfferAsync(Guid offerId)
        {
            OfferEntity? offer = await this.OrganisationDataService.FindOfferAsync(offerId);
            if (offer == null)
            {
                // A missing offer is treated as invalid data and stops initialization.
                throw new ApplicationDataException($"Invalid data : No local membership found with Id='{offerId}'");
            }
            //Load activities;
            DurationEntity? duration = offer.DurationId.HasValue ? await ReferenceDataService.FindDurationAsync(offer.DurationId.Value) : null;
            List<OfferActivityEntity> offerActivities = await OrganisationDataService.GetAllOfferActivityAsync(new OfferActivityFilter() { OfferId = offerId, IncludeDeleted = false });
            List<ActivityEntity> activities = await OrganisationDataService.FindAllActivitiesAsync(offerActivities.Select(offerActivity => offerActivity.ActivityId));

            //make sure todays date is always set with time 00:00:00
            DateTime startDate = DateTime.Now.Date;
            Name.Value = offer.Name;
            StartDate.Value = startDate;
            // The end date adds years, then months, then days to the start. For example, a
            // duration of 0 years, 1 month and 15 days starting on the 1st ends on the 16th of the
            // next month.
            EndDate.Value = duration != null ? startDate
                .AddYears(duration.YearCount)
                .AddMonths(duration.MonthCount)
                .AddDays(duration.DayCount) : null;
            HasValidityLimit = offer.DurationId.HasValue;
            Message.Value = null;
            ShowFieldMessage = false;
            // Builds one row per offer activity. First throws if an activity id was not returned
            // by FindAllActivitiesAsync. An offer activity with a unit count becomes a limited row
            // showing that count as text; one without a count becomes an unlimited row with null
            // text.
            MemberShipActivities = new ObservableCollection<EditMembershipActivityViewModel>(offerActivities.Select(offerActivity =>
            {
                ActivityEntity activity = activities.First((activityEntity) => activityEntity.Id == offerActivity.ActivityId);
                var membershipActivity = new EditMembershipActivityViewModel()
                {
                    ActivityId = offerActivity.ActivityId,
                    ActivityName = activity.Name,
                    MembershipActivity = null,
                    HasLimitedUnits = offerActivity.UnitCount.HasValue,
                    IsDeleted = false,
                    RemainingUnitCount =
                    {
                        Value = offerActivity.UnitCount.HasValue
                            ? offerActivity.UnitCount.Value.ToString()
                            : null,
                    }
                };
                return membershipActivity;
            }));
        }

        /// <summary>
        /// Based on local membershipId
        /// </summary>
        private async Task InitializeFromMembershipAsync(Guid membershipId)
        {
            MembershipEntity? entity = await MembershipService.FindAsync(membershipId);
            if (entity == null)
            {
                throw new ApplicationDataException($"Invalid data : No local membership found with Id='{membershipId}'");
            }
            //Load activities;
            List<MembershipActivityEntity> membershipActivityEntities = await MembershipService.GetAllMembershipActivitiesAsync(new MembershipActivityFilter() { MembershipId = this.MembershipId, IncludeDeleted = false });
            List<ActivityEntity> activities = await OrganisationDataService.FindAllActivitiesAsync(membershipActivityEntities.Select(membershipActivity => membershipActivity.ActivityId));

            IsEnabled = entity.IsEnabled;
            Name.Value = entity.Name;
            StartDate.Value = entity.StartDate;
            EndDate.Value = entity.EndDate;
            HasValidityLimit = entity.EndDate.HasValue;
            Message.Value = null;
            // The message field is shown only for a membership that is stored without a pending
            // insert.
            ShowFieldMessage = !entity.HasPendingInsert;
            // Each row keeps its stored MembershipActivity. GetMembershipChangeAsync uses that
            // reference to choose between insert and update, and to keep deleted rows in the
            // change.
            MemberShipActivities = new ObservableCollection<EditMembershipActivityViewModel>(membershipActivityEntities.Select(membershipActivity =>
            {
                ActivityEntity activity = activities.First((activityEntity) => activityEntity.Id == membershipActivity.ActivityId);
                var itemViewModel = new EditMembershipActivityViewModel()
                {
                    ActivityId = membershipActivity.ActivityId,
                    ActivityName = activity.Name,
                    MembershipActivity = membershipActivity,
                    HasLimitedUnits = membershipActivity.RemainingUnitCount.HasValue,
                    IsDeleted = false,
                    RemainingUnitCount = {Value = membershipActivity.RemainingUnitCount.HasValue ? membershipActivity.RemainingUnitCount.Value.ToString() : null}
                };
                return itemViewModel;
            }));
        }

        /// <summary>
        /// Calculate a status of a membership based on the current information
        /// This function cannot always figures out the most accurate status
        /// Do not use this function if the information is 100% certain
        /// </summary>
        internal MembershipStatusEnum CalculateMembershipStatus()
        {
            // Checks run in priority order: a disabled membership is Suspended, then an end date
            // before today gives Completed, and only then is unit exhaustion considered.
            if (!IsEnabled)
            {
                return MembershipStatusEnum.Suspended;
            }

            //first check Date
            if (HasValidityLimit && EndDate.Value.HasValue)
            {
                DateTime endDate = EndDate.Value.Value;
                // An end date equal to today still counts as valid; only earlier dates complete
                // the membership.
                if (endDate < DateTime.Today)
                {
                    return MembershipStatusEnum.Completed;
                }
            }

            //else
            if (MemberShipActivities.All((memberShipActivity) => memberShipActivity.HasLimitedUnits && (memberShipActivity.RemainingUnitCountAsInt <= 0)))
            {
                return MembershipStatusEnum.Completed;
            }

            return MembershipStatusEnum.Ongoing;
        }

        public async Task<MembershipChange> GetMembershipChangeAsync(Guid clientId)
        {
            // The stored membership and offer are re-read so the change can keep their creation
            // date, enabled flag and offer details.
            MembershipEntity? membershipEntity = this.MembershipId != null ? await this.MembershipService.FindAsync(this.MembershipId.Value) : null;
            OfferEntity? offer = this.OfferId != null ? await this.OrganisationDataService.FindOfferAsync(offerId.Value) : null;
            // A new membership gets a fresh id, which every activity record below also uses as its
            // MembershipId.
            Guid membershipId = this.MembershipId ?? Guid.NewGuid();

            // An existing membership must belong to the given client; otherwise an
            // ArgumentException is raised.
            if (membershipEntity != null && membershipEntity.ClientId != clientId)
            {
                throw new ArgumentException($"Invalid data : Given clientId='{clientId}' does not match client of membershipId='{membershipId}'");
            }

            // A membership that was never stored, or is still waiting to be inserted, stays an
            // insert; otherwise it is marked as an update. The two pending flags are always
            // opposite.
            bool hasPendingInsert = membershipEntity == null || membershipEntity.HasPendingInsert;
            // The end date is kept only when a limit is set. The creation date and enabled flag
            // come from the stored membership and fall back to the current UTC time and true for a
            // new one. StartDate is assumed non-null because ValidateAll checks it first.
            MembershipChange membershipChange = new MembershipChange()
            {
                ChangeReason = new MembershipChangeReason() { Message = Message.Value ?? null, ReservationId = null },
                Memberships = new List<MembershipEntity>()
                {
                    new MembershipEntity()
                    {
                        Id = membershipId,
                        ClientId = clientId,
                        EndDate = HasValidityLimit ? EndDate.Value : null,
                        StartDate = StartDate.Value!.Value, //validated in ValidateAll
                        InitialDurationId = offer?.DurationId,
                        InitialOfferName = offer?.Name,
                        Name = Name.Value!,
                        IsDeleted = false,
                        IsEnabled = membershipEntity?.IsEnabled ?? true,
                        HasPendingInsert = hasPendingInsert,
                        HasPendingUpdate = !hasPendingInsert,
                        CreationDate = membershipEntity?.CreationDate ?? base.DateTimeService.UtcNowOffset
                    }
                },
                MembershipActivities = MemberShipActivities.Where(membershipActivity => !membershipActivity.IsDeleted || membershipActivity.MembershipActivity != null).Select(membershipActivity =>
                {
                    // The filter above drops rows that were removed before ever being stored,
                    // while removed stored rows are kept with IsDeleted set. Both the initial and
                    // the remaining unit count take the row's current count.
                    var hasPendingInsert = membershipActivity.MembershipActivity == null || membershipActivity.MembershipActivity.HasPendingInsert;
                    return new MembershipActivityEntity()
                    {
                        Id = membershipActivity.MembershipActivity?.Id ?? Guid.NewGuid(),
                        ActivityId = membershipActivity.ActivityId,
                        RemainingUnitCount = membershipActivity.RemainingUnitCountAsInt,
                        InitialUnitCount = membershipActivity.RemainingUnitCountAsInt,
                        MembershipId = membershipId,
                        IsDeleted = membershipActivity.IsDeleted,
                        IsEnabled = true,
                        HasPendingInsert = hasPendingInsert,
                        HasPendingUpdate = !hasPendingInsert
                    };
                }).ToList()
            };

            return membershipChange;
        }
    }
}
