/*
 * Drives the reservation content step. It loads the client's dogs and non-deleted memberships and,
 * when an appointment is given, that appointment's dog rule, prices and usable membership
 * activity. It then holds the user's choice of dog, payment type, price and unit cost.
 * InitializeAsync must run first, because SelectedDog and SelectedMembershipActivity are looked up
 * by id in the Dogs and Memberships lists it fills. Every setter that can change validity raises
 * CanGoNext, which reruns ValidateAll on each read. GetReservationContentChanges turns the current
 * state into a CreateReservationContentChange and blanks the fields that do not apply to the
 * chosen payment type.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Mopups.Services;
using System.Windows.Input;
using Sentry;
using Lanrobex.App.Helpers;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Services;
using Lanrobex.Application.Exceptions;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared
{
    public class CreateReservationContentViewModel : ViewModelBase
    {
        /// <summary>
        /// The empty Guid marks the synthetic "no dog" entry added when a dog is optional;
        /// GetSelectedDogId turns it back into null.
        /// </summary>
        public new static Guid NoDogId = Guid.Empty;

        #region Properties
        private Guid? selectedDogId;
        public AppointmentInfo? AppointmentInfo { get; private set; }
        public Guid ClientId { get; private set; }

        /// <summary>
        /// Resolved from Dogs by id on every read, so it is null when the stored id is not in the
        /// current list; setting it only stores the item's id.
        /// </summary>
        public AvatarItemWithTextViewModel? SelectedDog
        {
            get => SelectedDogId == null ? null : Dogs.FirstOrDefault(o => o.Id == SelectedDogId.Value);
            set => SelectedDogId = value?.Id;
        }
        public Guid? SelectedDogId
        {
            get => selectedDogId;
            set
            {
                // SelectedDog and CanGoNext are both derived from the id, so both are re-announced
                // only when the id actually changes.
                if (SetProperty(ref selectedDogId, value))
                {
                    OnPropertyChanged(nameof(SelectedDog));
                    OnPropertyChanged(nameof(CanGoNext));
                }
            }
        }

        /// <summary>
        /// The segment order must match the PaymentTypeIndex constants below: membership 0, paid 1,
        /// free 2.
        /// </summary>
        private ObservableCollection<Syncfusion.Maui.Buttons.SfSegmentItem> paymentTypes = new ObservableCollection<Syncfusion.Maui.Buttons.SfSegmentItem>()
        {
            new Syncfusion.Maui.Buttons.SfSegmentItem {Text = Application.Resources.Resources_Strings.CreateReservation_Step2_Payment_Membership, SelectedSegmentTextColor = App.CurrentApp.GetColorFromRessource("AccentColor")},
            new Syncfusion.Maui.Buttons.SfSegmentItem {Text = Application.Resources.Resources_Strings.CreateReservation_Step2_Payment_Paid, SelectedSegmentTextColor = App.CurrentApp.GetColorFromRessource("AccentColor")},
            new Syncfusion.Maui.Buttons.SfSegmentItem {Text = Application.Resources.Resources_Strings.CreateReservation_Step2_Payment_Free, SelectedSegmentTextColor = App.CurrentApp.GetColorFromRessource("AccentColor")}
        };
        public ObservableCollection<Syncfusion.Maui.Buttons.SfSegmentItem> PaymentTypes { get => paymentTypes; set => SetProperty(ref paymentTypes, value); }
        public const int PaymentTypeIndexMembership = 0;
        public const int PaymentTypeIndexPaid = 1;
        public const int PaymentTypeIndexFree = 2;

        /// <summary>
        /// InitializeAsync overwrites this default: membership if a usable activity was matched,
        /// otherwise paid.
        /// </summary>
        private int selectedPaymentTypeIndex = PaymentTypeIndexMembership;
        public int SelectedPaymentTypeIndex
        {
            get => selectedPaymentTypeIndex;
            set
            {
                if (SetProperty(ref selectedPaymentTypeIndex, value))
                {
                    OnPropertyChanged(nameof(CanGoNext));
                }
            }
        }

        private ObservableCollection<AvatarItemWithTextViewModel> dogs = [];
        public ObservableCollection<AvatarItemWithTextViewModel> Dogs { get => dogs; set => SetProperty(ref dogs, value); }

        /// <summary>
        /// Set by InitializeAsync when the appointment requires a dog but the client has no real
        /// dog.
        /// </summary>
        private bool hasMissingDogWarning = false;
        public bool HasMissingDogWarning { get => hasMissingDogWarning; set => SetProperty(ref hasMissingDogWarning, value); }
        /// <summary>
        /// For Required and Optional, ValidateAll demands a selected dog; the "no dog" entry counts
        /// as a selection. Prohibited skips the check.
        /// </summary>
        private RequirementEnum dogRequirementEnum = RequirementEnum.Required;
        public RequirementEnum DogRequirementEnum
        {
            get => dogRequirementEnum;
            set
            {
                if (SetProperty(ref dogRequirementEnum, value))
                {
                    OnPropertyChanged(nameof(CanGoNext));
                }
            }
        }

        /// <summary>
        /// Only enforced for the paid payment type; ValidateAll ignores it otherwise.
        /// </summary>
        private ValidatableDecimal price = new ValidatableDecimal(0, true);
        public ValidatableDecimal Price { get => price; set => SetProperty(ref price, value); }

        private string? currencySymbol;
        /// <summary>
        /// Uses the null-forgiving operator, so a read before InitializeAsync sets it returns null.
        /// </summary>
        public string CurrencySymbol { get => currencySymbol!; set => SetProperty(ref currencySymbol, value); }

        private ObservableCollection<ReservationMembershipViewModel> memberships = [];
        public ObservableCollection<ReservationMembershipViewModel> Memberships { get => memberships; set => SetProperty(ref memberships, value); }

        /// <summary>
        /// This identifies a membership activity, not a membership, and is searched across the
        /// activities of every loaded membership.
        /// </summary>
        private Guid? selectedMembershipActivityId;

        public Guid? SelectedMembershipActivityId
        {
            get => selectedMembershipActivityId;
            set
            {
                if (SetProperty(ref selectedMembershipActivityId, value))
                {
                    // Selecting an activity resets the unit cost to 0 when it is unlimited and to
                    // 1 otherwise. Clearing it to null also gives 1. Any cost set before this
                    // point is replaced.
                    var selectedMembershipActivity = SelectedMembershipActivity;
                    OnPropertyChanged(nameof(SelectedMembershipActivity));

                    // unlimited membership -> override initial cost in units
                    CostInUnit.Value = selectedMembershipActivity?.IsUnlimited == true ? 0 : 1;
                    CostInUnit.Validate();
                    OnPropertyChanged(nameof(CanGoNext));
                }
            }
        }
        public ReservationMembershipActivityViewModel? SelectedMembershipActivity
        {
            // Flattens all memberships' activities and takes the first with a matching id, or null
            // if none matches.
            get => SelectedMembershipActivityId == null ? null : Memberships.SelectMany(membership => membership.MembershipActivities).FirstOrDefault(membershipActivity => membershipActivity.MembershipActivityId == SelectedMembershipActivityId.Value);
        }

        private ValidatableInt costInUnit = new ValidatableInt(0, true);
        public ValidatableInt CostInUnit { get => costInUnit; set => SetProperty(ref costInUnit, value); }

        #endregion

        #region Commands
        /// <summary>
        /// A locked dog shows the premium dialog and keeps the current selection; a null item
        /// clears the selection.
        /// </summary>
        public ICommand SelectDogCommand => new AsyncRelayCommand<AvatarItemWithTextViewModel>(async (AvatarItemWithTextViewModel? dogItem) =>
        {
            if (dogItem is not null && dogItem.IsLocked)
            {
                await PremiumService.ShowDialogLockedDogFeature();
                return;
            }
            SelectedDog = dogItem;
        });
        public ICommand ShowCostInUnitInfoCommand => new AsyncRelayCommand(async () =>
        {
            await DialogService.ShowModalOkAsync(Application.Resources.Resources_Strings.Generic_Information, Application.Resources.Resources_Strings.CreateReservation_CostInUnitInfo, imageSource: Helpers.ResourceHelper.GetImageSource("icon_info.png"), okStyleEnum: ButtonStyleEnum.Secondary, closeOnBackPressed: true);
        });
        #endregion

        /// <summary>
        /// Evaluated on every read; the OnPropertyChanged calls elsewhere only prompt the view to
        /// read it again.
        /// </summary>
        public bool CanGoNext => ValidateAll().Succeeded;

        public CreateReservationContentViewModel()
        {
            // Initialize Validations
            AddValidations();

            // Value changes in the validatable fields do not pass through this class's setters, so
            // these handlers keep CanGoNext current.
            Price.ValueChanged += (_, _) => OnPropertyChanged(nameof(CanGoNext));
            CostInUnit.ValueChanged += (_, _) => OnPropertyChanged(nameof(CanGoNext));
        }

        private void AddValidations()
        {
            Price.Validations.Add(new IsGreaterThanDecimalRule(0, false));
            CostInUnit.Validations.Add(new IsGreaterThanIntegerRule(0, true));
            // The upper bound is read through a lambda at each validation, so it follows whichever
            // activity is selected at that moment; for an unlimited activity it yields null.
            CostInUnit.Validations.Add(new IsLowerThanIntegerRule(() => SelectedMembershipActivity?.RemainingUnitCount, true));
        }

        /// <summary>
        /// Assignments run in a fixed order. Dogs is filled before SelectedDog, and Memberships
        /// before SelectedMembershipActivityId, since both lookups depend on those lists.
        /// CostInUnit is assigned after SelectedMembershipActivityId because that setter resets the
        /// cost.
        /// </summary>
        public async Task InitializeAsync(Guid clientId, AppointmentInfo? appointmentInfo = null)
        {
            IsBusy = true;
            try
            {
                AppointmentInfo = appointmentInfo;
                ClientId = clientId;

                var organisation = await AccountService.GetSavedAccountOrganisationAsync();
                CurrencySymbol = CurrencyHelper.CurrencySymbol(organisation.IsoCurrencySymbol);

                // only one request for loading memberships and usable membership activity
                MembershipApplicableToAppointmentResponse? usableMembershipActivity = null;
                Appointment? appointment = null;
                // Without appointmentInfo there is no appointment and no usable activity, so the
                // dog becomes optional and the price 0.
                if (appointmentInfo != null)
                {
                    (usableMembershipActivity, appointment) = await FindUsableMembershipActivityAsync(clientId, appointmentInfo);
                }

                // No appointment gives Optional; otherwise the appointment's IsDogRequired flag
                // chooses Required or Prohibited.
                DogRequirementEnum = appointment == null ? RequirementEnum.Optional : (appointment.IsDogRequired ? RequirementEnum.Required : RequirementEnum.Prohibited);

                List<DogEntity> dogEntities = await DogService.GetAllByClientIdAsync(clientId, true);
                List<AvatarItemWithTextViewModel> dogViewModels = (await DogService.ToAvatarItemsWithText(dogEntities)).ToList();
                // The "no dog" entry is offered only when a dog is optional, and it is added last.
                if (DogRequirementEnum == RequirementEnum.Optional)
                {
                    dogViewModels.Add(new AvatarItemWithTextViewModel(NoDogId, null, string.Empty, Application.Resources.Resources_Strings.CreateReservation_Step2_NoDog));
                }
                Dogs = new ObservableCollection<AvatarItemWithTextViewModel>(dogViewModels);
                // A single entry is auto-selected, even when that entry is the "no dog" item for a
                // client without dogs.
                if (Dogs.Count == 1)
                {
                    SelectedDog = Dogs[0];
                }
                else
                {
                    SelectedDog = null;
                }
                // Ignores the "no dog" entry. A required-dog appointment for a client with zero
                // dogs sets the warning; one real dog clears it.
                HasMissingDogWarning = appointment != null && appointment.IsDogRequired && !Dogs.Any(dog => dog.Id != NoDogId);

                var memberships = await BuildMembershipsAsync(clientId);
                Memberships = new ObservableCollection<ReservationMembershipViewModel>(memberships);

                var clientType = await MembershipService.CalculateClientType(clientId);
                // Only prospects and inactive clients get an appointment-specific price; all other
                // cases leave the price at 0.
                var isValueFound = TryGetPreferedPrice(clientType, appointment, out var preferedPrice);
                
                // value found or default value equals zero
                Price.Value = isValueFound ? preferedPrice : 0;
                
                // Returns the matched activity and the cost from the server response, or null and
                // 1 when nothing matched.
                var (selectedMembershipActivity, costInUnit) = GetSelectedMembershipActivity(usableMembershipActivity);
                SelectedMembershipActivityId = selectedMembershipActivity?.MembershipActivityId;
                // Overrides the 0 or 1 that the SelectedMembershipActivityId setter just wrote
                // with the cost returned above.
                CostInUnit.Value = costInUnit;
                
                SelectedPaymentTypeIndex = selectedMembershipActivity is not null ? PaymentTypeIndexMembership : PaymentTypeIndexPaid;
                // Raised explicitly because the assignments above may not change any value and so
                // may not raise it.
                OnPropertyChanged(nameof(CanGoNext));
            }
            finally
            {
                // Runs even when a step throws; the exception still propagates after IsInitialized
                // is set.
                IsBusy = false;
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Returns true only when the appointment is reservable by the client's type. A missing
        /// price then becomes 0 but still counts as found. Active clients, and calls with no
        /// appointment, get false and 0.
        /// </summary>
        private bool TryGetPreferedPrice(ClientTypeEnum clientType, Appointment? appointment, out decimal preferedPrice)
        {
            if (appointment != null && clientType == ClientTypeEnum.Prospect && appointment.IsReservableByProspects)
            {
                preferedPrice = appointment.PriceForProspects.GetValueOrDefault();
                return true;
            }
            if (appointment != null && clientType == ClientTypeEnum.InactiveClient && appointment.IsReservableByInactiveClients)
            {
                preferedPrice = appointment.PriceForInactiveClients.GetValueOrDefault();
                return true;
            }
            preferedPrice = 0;
            return false;
        }

        /// <summary>
        /// The server's activity is matched by id against the loaded memberships; if it is not
        /// among them, the result falls back to no activity and cost 1.
        /// </summary>
        private (ReservationMembershipActivityViewModel? selectedMembershipActivity, int costInUnit) GetSelectedMembershipActivity(MembershipApplicableToAppointmentResponse? usableMembershipActivity)
        {
            if (usableMembershipActivity != null)
            {
                var selectedMembershipActivity = Memberships.SelectMany(o => o.MembershipActivities).FirstOrDefault(membershipActivity => membershipActivity.MembershipActivityId == usableMembershipActivity.MembershipActivity.Id);
                if (selectedMembershipActivity != null)
                {
                    return (selectedMembershipActivity, usableMembershipActivity.CostInUnit);
                }
            }
            return (null, 1);
        }

        private async Task<List<ReservationMembershipViewModel>> BuildMembershipsAsync(Guid clientId)
        {
            // Asks for the client's non-deleted memberships whose status, as of today, is in the
            // given list.
            var memberships = await MembershipService.GetAllAsync(new MembershipFilter { ClientId = clientId, IncludeDeleted = false, MembershipStatuses = new MembershipStatusesFilter(DateTime.Today, [MembershipStatusEnum.Ongoing, MembershipStatusEnum.Ongoing]) });
            // A single getter is shared by every membership's activity lookups.
            LazyGetter<DatabaseEntities.OrganisationData.ActivityEntity, Guid> activityGetter = new LazyGetter<DatabaseEntities.OrganisationData.ActivityEntity, Guid>(async activityId => await OrganisationDataService.FindActivityAsync(activityId));
            var membershipViewModels = new List<ReservationMembershipViewModel>();
            // Memberships are sorted by name, and each one's activities are awaited one after
            // another.
            foreach (var membership in memberships.OrderBy(o => o.Name))
            {
                var membershipActivities = await BuildMembershipActivitiesAsync(activityGetter, membership.Id);
                var membershipViewModel = new ReservationMembershipViewModel(membership.Id, membership.Name, membership.EndDate, membershipActivities);
                membershipViewModels.Add(membershipViewModel);
            }
            return membershipViewModels;
        }

        private async Task<List<ReservationMembershipActivityViewModel>> BuildMembershipActivitiesAsync(LazyGetter<DatabaseEntities.OrganisationData.ActivityEntity, Guid> activityGetter, Guid membershipId)
        {
            var membershipActivities = await MembershipService.GetAllMembershipActivitiesAsync(new MembershipActivityFilter { IncludeDeleted = false, MembershipId = membershipId });
            var membershipActivityViewModels = new List<ReservationMembershipActivityViewModel>();
            foreach (var membershipActivity in membershipActivities)
            {
                // A count above 1 uses the plural text, so 1 and 0 use the singular. For example,
                // 3 remaining of 10 initial gives the plural format with 3 and "10"; a missing
                // initial count passes an empty string. No remaining count means the unlimited
                // label.
                var unitLabel = membershipActivity.RemainingUnitCount.HasValue ?
                    string.Format(membershipActivity.RemainingUnitCount.Value > 1 ? Lanrobex.Application.Resources.Resources_Strings.CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Plural : Lanrobex.Application.Resources.Resources_Strings.CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Singular, membershipActivity.RemainingUnitCount!.Value, membershipActivity.InitialUnitCount.HasValue ? membershipActivity.InitialUnitCount.Value.ToString() : string.Empty)
                    : Lanrobex.Application.Resources.Resources_Strings.CreateReservation_Step2_MembershipAccess_Unlimited;
                // The unit label is then wrapped in the activity display format.
                var formattedUnitLabel = string.Format(Lanrobex.Application.Resources.Resources_Strings.CreateReservation_Step2_MembershipActivity_Format, unitLabel);
                var activity = await activityGetter.GetByIdAsync(membershipActivity.ActivityId);
                // RemainingUnitCount is passed through unchanged, so a null count makes the
                // activity view model unlimited.
                var membershipActivityViewModel = new ReservationMembershipActivityViewModel(membershipActivity.Id, membershipActivity.RemainingUnitCount, activity.Name, formattedUnitLabel);
                membershipActivityViewModels.Add(membershipActivityViewModel);
            }
            return membershipActivityViewModels;
        }

        /// <summary>
        /// The appointment is always calculated. The online usable-membership query is made only
        /// when active clients may reserve it; otherwise the usable activity is null.
        /// </summary>
        private static async Task<(MembershipApplicableToAppointmentResponse? usableMembership, Appointment appointment)> FindUsableMembershipActivityAsync(Guid clientId, AppointmentInfo appointmentInfo)
        {
            // Static method, so the reservation service is resolved from the container rather than
            // injected.
            var reservationService = Lanrobex.App.TinyIoC.IoC.Resolve<IReservationService>();
            if (appointmentInfo == null)
            {
                throw new OperationException("appointmentInfo cannot be null");
            }
            var appointment = await reservationService.CalculateAppointmentAsync(appointmentInfo.AppointmentId, appointmentInfo.AppointmentType);
            if (appointment.IsReservableByActiveClients)
            {
                var usableMembershipActivityResult = await reservationService.FindUsableMembershipActivityOnlineAsync(new Application.Requests.Reservation.MembershipApplicableToAppointmentRequest { AppointmentId = appointmentInfo.AppointmentId, AppointmentType = appointmentInfo.AppointmentType, InstanceDate = appointmentInfo.InstanceDate, ClientId = clientId });
                if (!usableMembershipActivityResult.Succeeded)
                {
                    // A failed lookup throws with the server message, which aborts InitializeAsync
                    // after its finally block.
                    throw new Exception($"Error while retrieving Usable Membership Activity. Reason : {usableMembershipActivityResult.Message}");
                }
                return (usableMembershipActivityResult.Data, appointment);
            }
            return (null, appointment);
        }
        #region Validation methods
        /// <summary>
        /// Checks run in order and the first failure is returned: dog, payment type, price for
        /// paid, then activity and unit cost for membership. Free needs only the dog check to pass.
        /// </summary>
        public ResultDto ValidateAll()
        {
            if (DogRequirementEnum is RequirementEnum.Required or RequirementEnum.Optional)
            { // Checks for a dog if it is mandatory.
              // Assume no dog has been selected if optional dog option is selected
                if (SelectedDog is null)
                {
                    return ResultDto.Fail(Application.Resources.Resources_Strings.CreateReservation_Error_DogIsRequired);
                }
            }
            if (selectedPaymentTypeIndex < 0)
            { // Checks if a payment type has been selected.
                return ResultDto.Fail(Application.Resources.Resources_Strings.CreateReservation_Error_PaymentTypeNotSelected);
            }
            if (SelectedPaymentTypeIndex == PaymentTypeIndexPaid && Price.Value <= 0)
            { // Checks if a valid price has been entered.
                return ResultDto.Fail(Application.Resources.Resources_Strings.CreateReservation_Error_PriceShouldBeSuperiorToZero);
            }
            if (SelectedPaymentTypeIndex == PaymentTypeIndexMembership)
            { // Checks if a valid number of units has been entered. Ensure that a membershipActivity has been selected.
                if (!SelectedMembershipActivityId.HasValue)
                {
                    // With memberships loaded but none selected, the message is
                    // PaymentTypeNotAvailable; with no memberships at all, it is
                    // NoMembershipSelected.
                    return ResultDto.Fail(Memberships.Any() ? Application.Resources.Resources_Strings.CreateReservation_Error_PaymentTypeNotAvailable : Application.Resources.Resources_Strings.CreateReservation_Error_NoMembershipSelected);
                }
                // Runs the rules added in AddValidations: greater than 0, and within the selected
                // activity's remaining units.
                if (!CostInUnit.Validate())
                {
                    return ResultDto.Fail(Application.Resources.Resources_Strings.Error_FieldsMissingOrInvalid);
                }
            }
            return ResultDto.Success();
        }
        #endregion

        public CreateReservationContentChange GetReservationContentChanges()
        {
            // Always tags the change with the dog trainer app channel; each getter below applies
            // the payment-type rules.
            return new CreateReservationContentChange(ClientId, GetSelectedDogId(), GetMembershipActivity(), GetCostInUnit(), GetPrice(), ReservationChannelEnum.DogTrainerApp);
        }

        public Guid? GetSelectedDogId()
        {
            // Maps the "no dog" sentinel to null; any other id, including null, passes through.
            return NoDogId == SelectedDogId ? null : selectedDogId;
        }
        public int GetCostInUnit()
        {
            // Units are charged only for membership payment; otherwise 0.
            return SelectedPaymentTypeIndex != PaymentTypeIndexMembership ? 0 : CostInUnit.Value;
        }
        public Guid? GetMembershipActivity()
        {
            // The activity id is sent only for membership payment.
            return SelectedPaymentTypeIndex != PaymentTypeIndexMembership ? null : SelectedMembershipActivityId;
        }
        public decimal? GetPrice()
        {
            // Paid returns the entered price and Free returns 0. Membership returns null, meaning
            // no price.
            return SelectedPaymentTypeIndex switch
            {
                PaymentTypeIndexPaid => Price.Value,
                PaymentTypeIndexFree => 0,
                _ => null,
            };
        }
    }
}
