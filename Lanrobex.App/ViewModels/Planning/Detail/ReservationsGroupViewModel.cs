/*
 * Loads the reservations of one appointment into a checkable list and runs bulk actions on the
 * checked ones: cancel, send a message, add a note, plus a command to create a new reservation.
 * InitializeAsync stores the appointment context and reads its cancel flag. It builds item view
 * models through the static GetReservationsAsync, which the individual reservation view also
 * calls, and rewires PropertyChanged listeners on the new items. The tri-state
 * AreAllReservationsChecked and each item's IsChecked are kept in step in both directions. Item
 * listeners are detached while values are pushed down, so the two syncs do not retrigger each
 * other. Successful actions reload by calling InitializeAsync again with the stored context.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Lanrobex.Application.Extensions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.Note;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.ViewModels.Shared.Messaging;
using Lanrobex.App.Views.Notes.Detail;
using Lanrobex.App.Views.Reservations.InsertUpdate.ForExistingAppointment;
using Lanrobex.App.Views.Shared.Messaging;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Interfaces.Services;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Account;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Reservation;
using Microsoft.Maui.Controls;
using AppointmentBaseEntity = Lanrobex.App.DatabaseEntities.Reservation.AppointmentBaseEntity;
using Lanrobex.App.Helpers;
using Microsoft.Maui.Controls.Shapes;

namespace Lanrobex.App.ViewModels.Planning.Detail
{
    public class ReservationsGroupViewModel : ViewModelBase
    {
        private bool isAppointmentCanceled;
        
        /// <summary>
        /// Replaced as a whole on each load rather than edited in place, so the setter below is
        /// where derived counts get refreshed.
        /// </summary>
        private ObservableCollection<ScheduleReservationViewModel> reservations = new();
        /// <summary>
        /// Tri-state: true when every item is checked, false when none is, null when only some are.
        /// </summary>
        private bool? areAllReservationsChecked = false;
        
        // Props
        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid AppointmentId { get; set; }
        /// <summary>
        /// Only passed on to the create-reservation page and back into reloads; loading
        /// reservations does not filter by it.
        /// </summary>
        public DateTime InstanceDate { get; set; }
        public Func<ScheduleReservationViewModel, Task> OnClientClickedHandler { get; set; }

        public ObservableCollection<ScheduleReservationViewModel> Reservations
        {
            get => reservations;
            set
            {
                // The derived properties all read Reservations, so swapping the collection must
                // re-raise them; this happens only when SetProperty reports a real change, and
                // adding or removing items in place raises none of them.
                if (this.SetProperty(ref reservations, value))
                {
                    OnPropertyChanged(nameof(ReservationCountText));
                    OnPropertyChanged(nameof(CheckedReservationCount));
                    OnPropertyChanged(nameof(IsAnyReservationChecked));
                    OnPropertyChanged(nameof(CheckedReservationCountCancelable));
                    OnPropertyChanged(nameof(IsAnyReservationCancelableChecked));
                    OnPropertyChanged(nameof(CancelReservationButtonText));
                }
            }
        }

        public string ReservationCountText
        {
            get
            {
                // Counts only non-canceled reservations; 0 and 1 both take the singular format,
                // while for example 3 active ones give the plural format filled with 3.
                var reservationCount = GetActiveReservationCount();
                if (reservationCount <= 1)
                    return string.Format(Resources_Strings.Appointment_ReservationCountFormat_Singular, reservationCount);
                
                return string.Format(Resources_Strings.Appointment_ReservationCountFormat_Plural, reservationCount);
            }
        }
        
        /// <summary>
        /// Cancelable means checked and not already canceled, so a checked canceled reservation is
        /// left out of this count.
        /// </summary>
        public int CheckedReservationCountCancelable => GetCheckedReservationsCancelable().Count;
        public int CheckedReservationCount => Reservations.Count(reservation => reservation.IsChecked);
        
        public string CancelReservationButtonText
        {
            get
            {
                // Example: two checked items of which one is already canceled give cnt 1 and the
                // singular text; 0 gives a fixed text with no number.
                var cnt = this.CheckedReservationCountCancelable;
                return cnt switch
                {
                    1 => string.Format(Resources_Strings.Appointment_ButtonText_CancelReservation_Singular, cnt),
                    0 => Resources_Strings.Appointment_ButtonText_CancelReservation_Indeterminate,
                    _ => string.Format(Resources_Strings.Appointment_ButtonText_CancelReservation_Plural, cnt),
                };
            }
        }

        public bool IsAppointmentCanceled
        {
            get => isAppointmentCanceled;
            set => this.SetProperty(ref isAppointmentCanceled, value);
        }
        
        public bool? AreAllReservationsChecked
        {
            get => areAllReservationsChecked;
            set
            {
                // The sync runs even when SetProperty found no change, so the count notifications
                // fire on every set; setting null pushes nothing to the items.
                this.SetProperty(ref areAllReservationsChecked, value);
                this.SyncValuesFromAreAllChecked();
            }
        }

        public bool IsAnyReservationChecked => CheckedReservationCount > 0;
        public bool IsAnyReservationCancelableChecked => CheckedReservationCountCancelable > 0;
        // Commands
        public ICommand AddReservationCommand => new AsyncRelayCommand(async () =>
        {
            // Busy start
            this.IsBusy = true;
            
            // IsBusy is set before the try and cleared in finally, so it resets on success, on
            // cancel and on exceptions.
            try
            {
                // Open page
                var createReservationPage = new CreateReservationPage(new Lanrobex.App.Services.ReservationService.AppointmentInfo(this.AppointmentType, this.AppointmentId, this.InstanceDate));
                var createResult = await NavigationService.PushWithResultAsync<CreateReservationResult>(createReservationPage, true);
                
                // A null result or anything but OK means nothing was created, so nothing is
                // reloaded.
                if (createResult?.OkCancel == OKCancelEnum.OK)
                {
                    // The recurring branch below reads Response.RegularAppointmentId, so an OK
                    // result without a response is treated as an error.
                    if (createResult.Response == null)
                    {
                        throw new UnexpectedResultException($"Response shouln't be null after a successful creation of a reservation");
                    }
                    
                    // For a recurring appointment, GetReservationsAsync returns an empty list, so
                    // a reload here would show nothing. Instead, a message carrying the new
                    // regular appointment id is sent on MessageToken for other listeners to act
                    // on.
                    if (this.AppointmentType == AppointmentTypeEnum.Recurring)
                    {
                        WeakReferenceMessenger.Default.Send(new NewInstanceOfRecurringAppointmentCreated(createResult.Response.RegularAppointmentId), MessageToken);
                    }
                    else
                    {
                        await this.InitializeAsync(this.AppointmentType, this.AppointmentId, this.InstanceDate, this.OnClientClickedHandler);
                    }
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                // Busy end
                this.IsBusy = false;
            }
        });
        
        public ICommand CancelReservationsCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Validate
                var count = this.CheckedReservationCountCancelable;
                // Nothing checked and cancelable means there is nothing to send, so the command
                // ends quietly before any online check or popup.
                if (count == 0)
                {
                    return;
                }

                // Cancelling goes through an online backend call, so the command stops when
                // AssertOnlineAsync reports false.
                if (!await this.AssertOnlineAsync())
                {
                    return;
                }
                
                // Popup with reason & message
                var popupTitle = string.Format(Lanrobex.Application.Resources.Resources_Strings.PopupCancelReservation_TitleFormat, count);
                var popupContentMessage = Lanrobex.Application.Resources.Resources_Strings.PopupCancelReservation_Message;
                var popupIconImageSource = Lanrobex.App.Helpers.ResourceHelper.GetImageSource("delete.png");
                var popupInputLabel = Lanrobex.Application.Resources.Resources_Strings.PopupCancelReservation_Reason;
                var popupInputPlaceholder = Lanrobex.Application.Resources.Resources_Strings.PopupCancelReservation_ReasonPlaceholder;
                var popupOKButtonText = Lanrobex.Application.Resources.Resources_Strings.Generic_Confirm;
                // The popup title is formatted with the cancelable count, and the popup carries a
                // text input whose value becomes the cancel reason.
                var popupViewModel = PopupOkCancelWithControlsViewModel.BuildWithInput(popupTitle, popupContentMessage, popupIconImageSource,
                    popupInputLabel, popupInputPlaceholder,
                    okButtonStyle: ButtonStyleEnum.Normal, okText: popupOKButtonText);
                
                var popupAnswer = await DialogService.ShowModalOkCancelWithControlsAsync(popupViewModel);
                // Anything but OK aborts. Past this point the request holds only checked,
                // non-canceled ids, and a blank or whitespace-only reason is sent as null.
                if (popupAnswer != OKCancelEnum.OK)
                {
                    return;
                }
                
                // Build entity
                var cancelReservationRequest = new CancelReservationRequest()
                {
                    ReservationIds = this.GetCheckedReservationsCancelable().Select(o => o.ReservationId)
                        .ToList(),
                    CancelationMessage = string.IsNullOrWhiteSpace(popupViewModel.Input.Value) ? null : popupViewModel.Input.Value,
                };
                
                // Call backend
                var result = await this.ReservationService.CancelReservationsOnlineAsync(cancelReservationRequest);
                // On failure the backend message is shown and the list is not reloaded, so the
                // user's checks stay in place.
                if (!result.Succeeded)
                {
                    await DialogService.ShowModalOkAsync(Lanrobex.Application.Resources.Resources_Strings.Appointment_Error_CancelReservation, 
                        result.Message, imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                // Reload
                await this.InitializeAsync(this.AppointmentType, this.AppointmentId, this.InstanceDate, this.OnClientClickedHandler);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand SendMessageCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Open message page
                var page = new EditMessagePage(clientIds: this.Reservations.Where(reservation => reservation.IsChecked)
                    .Select(reservation => reservation.ClientId).Distinct().ToList());
                // The message page gets the distinct client ids of the checked reservations, so a
                // client with two checked reservations is listed once.
                await NavigationService.PushAsync(page, true);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand AddNoteCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Open page
                var parameter = new InsertNoteOnReservationParameter(this.Reservations.Where(reservation => reservation.IsChecked).Select(reservation => reservation.ReservationId)
                    .ToList());
                // The note page gets the ids of every checked reservation; any result other than
                // Unchanged reloads the list, which also clears all checks.
                var page = new NotePage(parameter);
                var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page, true);
                
                // Process result
                if (result != ContentActionExEnum.Unchanged)
                {
                    await this.InitializeAsync(this.AppointmentType, this.AppointmentId, this.InstanceDate, this.OnClientClickedHandler);
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        // Constructors
        public ReservationsGroupViewModel()
        {

        }

        // Methods
        public async Task InitializeAsync(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime instanceDate, Func<ScheduleReservationViewModel, Task> onClientClickedHandler)
        {
            // Stored first so commands and OnNoteChangedAsync can later reload with exactly the
            // same context.
            this.AppointmentType = appointmentType;
            this.AppointmentId = appointmentId;
            this.InstanceDate = instanceDate;
            this.OnClientClickedHandler = onClientClickedHandler;
            
            // Find appointment
            var appointmentEntity = await ReservationService.FindAppointmentBaseAsync(appointmentType, appointmentId);
            // Only a RegularAppointmentEntity supplies a cancel flag here; any other appointment
            // type is shown as not canceled.
            if (appointmentEntity is RegularAppointmentEntity regularAppointmentEntity)
            {
                this.IsAppointmentCanceled = regularAppointmentEntity.IsCanceled;
            }
            else
            {
                this.IsAppointmentCanceled = false;
            }
            
            // Get
            var reservations = await GetReservationsAsync(appointmentType, appointmentId, onClientClickedHandler, OnNoteChangedAsync);
            
            // Fill it
            this.ListenToReservationsIsCheckedChanged(false);
            // Listeners are removed from the old items before the swap and added to the new ones
            // after, so discarded items can no longer drive the select-all state.
            this.Reservations = new ObservableCollection<ScheduleReservationViewModel>(reservations);
            this.ListenToReservationsIsCheckedChanged(true);
            // New items are built unchecked, so a non-empty list yields false; an empty list
            // yields true, because All on no items is true.
            this.SyncAreAllCheckedFromValues();
        }
        
        /// <summary>
        /// Static and handler-driven so the individual reservation view can reuse it without a
        /// group instance. Recurring returns an empty list, Regular loads from the service, and any
        /// other type throws.
        /// </summary>
        public static async Task<List<ScheduleReservationViewModel>> GetReservationsAsync(AppointmentTypeEnum appointmentType, Guid appointmentId, Func<ScheduleReservationViewModel, Task> onClientClickedHandler, Func<Guid, Task> onNoteChangedHandler)
        {
            if (appointmentType == AppointmentTypeEnum.Recurring)
            {
                return new List<ScheduleReservationViewModel>();
            }
            
            if (appointmentType != AppointmentTypeEnum.Regular)
            {
                // For now in planning only have individual case
                throw new NotImplementedException($"Unexpected appointmentType '{appointmentType}'");
            }
            
            // Find reservations
            var reservationService = IoC.Resolve<IReservationService>();
            var premiumService = IoC.Resolve<IPremiumService>();

            // Excludes deleted reservations and matches the single given regular appointment id.
            var reservationFilter = new ReservationFilter()
            {
                IncludeDeleted = false,
                RegularAppointmentIds = new()
                {
                    appointmentId,
                },
            };
            var reservationsEntities = await reservationService.GetAllAsync(reservationFilter);
            
            // Sort - Put the canceled one at top
            var reservationEntities = reservationsEntities
                .OrderBy(o => o.IsCanceled)
                .ThenByDescending(o => o.ReservationDate.UtcDateTime)
                .ToList();
            
            // The sort puts non-canceled reservations first, since false orders before true, then
            // the newest ReservationDate first within each group. An empty result returns early,
            // skipping both premium lookups.
            if (!reservationEntities.Any())
            {
                return new List<ScheduleReservationViewModel>();
            }
            
            // Get premium
            var lockedClientReport = await premiumService.GetLockedClientsAsync();
            var lockedDogReport = await premiumService.GetLockedDogsAsync();
            
            var reservations = new List<ScheduleReservationViewModel>();
            foreach (var reservationEntity in reservationEntities)
            {
                // A reservation is locked when its client is locked, or when it has a dog and that
                // dog is locked; a reservation with no dog is judged on the client alone.
                var isClientOrDogLocked = lockedClientReport.IsLocked(reservationEntity.ClientId) || (reservationEntity.DogId != null && lockedDogReport.IsLocked(reservationEntity.DogId.Value));
                
                // Items are built one at a time, awaited in sequence, so the list keeps the sort
                // order above.
                var reservationVm = await BuildScheduleReservationViewModel(reservationEntity, isClientOrDogLocked, onClientClickedHandler, onNoteChangedHandler);
                
                reservations.Add(reservationVm);
            }

            return reservations;
        }
        
        /// <summary>
        /// Resolves its services on each call, then loads the client, membership status, dog, dog
        /// level image and both note lists, and assembles one unchecked
        /// ScheduleReservationViewModel from them.
        /// </summary>
        private static async Task<ScheduleReservationViewModel> BuildScheduleReservationViewModel(ReservationEntity reservationEntity, bool isClientOrDogLocked, Func<ScheduleReservationViewModel, Task> onClientClickedHandler, Func<Guid, Task> onNoteChangedHandler)
        {
            // Load dependencies
            var clientService = IoC.Resolve<IClientService>();
            var dogService = IoC.Resolve<IDogService>();
            var organisationDataService = IoC.Resolve<IOrganisationDataService>();
            var dateTimeService = IoC.Resolve<IDateTimeService>();
            var accountService = IoC.Resolve<IAccountService>();
            var noteService = IoC.Resolve<INoteService>();
            var membershipService = IoC.Resolve<IMembershipService>();

            // Get
            var organisation = await accountService.GetSavedAccountOrganisationAsync();

            // Load clientEntity
            var clientEntity = await clientService.FindAsync(reservationEntity.ClientId);
            
            // Get membership status
            var membershipStatus = await membershipService.CalculateMembershipStatusEnumByClientAsync(reservationEntity.ClientId);
            
            // Load dogEntity
            var dogEntity = reservationEntity.DogId.HasValue ? await dogService.FindAsync(reservationEntity.DogId.Value) : null;
            // Called with a null id when there is no dog; the result is only read through
            // null-conditional access below.
            var dogPhotoEntity = await organisationDataService.FindOrganisationImageAsync(dogEntity?.OrganisationImageIdPhoto);
            
            // Load dog level
            var dogLevelEntity = dogEntity == null ? null : await dogService.FindDogLevelAsync(dogEntity.CurrentDogLevelId);
            // Chain of lookups from dog to its current dog level, then the level, then the level
            // image; a null at any step skips the rest and leaves the image source built from
            // null.
            var levelEntity = dogLevelEntity == null ? null : await organisationDataService.FindLevelAsync(dogLevelEntity.LevelId);
            var levelImage = levelEntity == null ? null : await organisationDataService.FindOrganisationImageAsync(levelEntity.OrganisationImageId);

            // Load reservation notes
            var notesReservation = await noteService.GetAllReservationNotesAsync(reservationEntity.Id);
            // Both note view models get the change callback, so editing either kind of note can
            // trigger a reload of the owning view.
            var notesReservationVm = new NotesReservationViewModel(notesReservation, onNoteChangedHandler);
            var notesReminded = await noteService.GetAllRemindedNotesForReservationAsync(reservationEntity);
            var notesReminderVm = new NotesRemindedViewModel(notesReminded, onNoteChangedHandler);
            
            // Initialize viewModel
            var reservationVm = new ScheduleReservationViewModel()
            {
                // Elements
                IsCanceled = reservationEntity.IsCanceled,
                CancelationDate = dateTimeService.ConvertToDateTime(reservationEntity.CancelationDate, TimeZoneInfo.Local),
                CancelationMessage = reservationEntity.CancelationMessage,
                ClientId = clientEntity.Id,
                ClientFullName = DisplayHelper.GetFullName(clientEntity.FirstName, clientEntity.LastName, clientEntity.CivilityEnum),
                ClientImageSource = ResourceHelper.GetClientImageSource(),
                PriceText = reservationEntity.Price?.ToPriceWithCurrencyString(organisation.IsoCurrencySymbol),
                MembershipStatus = membershipStatus,
                DogName = dogEntity?.Name,
                DogAvatar = dogEntity == null ? null : new AvatarItemViewModel(ImageHelper.Base64ToImageSource(dogPhotoEntity?.ImageBase64), TextHelper.GetAvatarAcronym(dogEntity.Name), !reservationEntity.IsCanceled),
                DogLevelImageSource = ImageHelper.Base64ToImageSource(levelImage?.ImageBase64),
                DogWorkWithMuzzle = dogEntity?.WorkWithMuzzle ?? false,
                IsChecked = false,
                ReservationId = reservationEntity.Id,
                IsLocked = isClientOrDogLocked,
                OnClientClickedHandler = onClientClickedHandler,
                NotesReminded = notesReminderVm,
                NotesReservation = notesReservationVm,
            };
            
            // Membership alert
            reservationVm.AlertMessage = await membershipService.GetAlertForExpiringMembershipsAsync(reservationEntity.ClientId, reservationEntity.MembershipActivityId);

            // The membership alert is assigned after construction, from the reservation's client
            // and membership activity.
            return reservationVm;
        }

        public async Task OnNoteChangedAsync(Guid noteId)
        {
            try
            {
                // Any note change rebuilds the whole list from the stored context, clearing
                // checks; errors are reported here because this runs as a callback.
                await this.InitializeAsync(this.AppointmentType, this.AppointmentId, this.InstanceDate, this.OnClientClickedHandler);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        }
        
        private void SyncValuesFromAreAllChecked()
        {
            // A null (mixed) value leaves the items as they are, and only the notifications below
            // are raised.
            if (this.AreAllReservationsChecked.HasValue)
            {
                // Detaching first stops each item's IsChecked change from calling
                // SyncAreAllCheckedFromValues mid-loop, which would set AreAllReservationsChecked
                // to null after the first item; finally reattaches even if a setter throws.
                this.ListenToReservationsIsCheckedChanged(false);
                
                try
                {
                    foreach (var reservation in this.Reservations)
                    {
                        reservation.IsChecked = this.AreAllReservationsChecked.Value;
                    }
                }
                finally
                {
                    this.ListenToReservationsIsCheckedChanged(true);
                }
            }

            // Raised in every case, because the counts depend on the items, which may have just
            // changed.
            OnPropertyChanged(nameof(CheckedReservationCount));
            OnPropertyChanged(nameof(IsAnyReservationChecked));
            OnPropertyChanged(nameof(CheckedReservationCountCancelable));
            OnPropertyChanged(nameof(IsAnyReservationCancelableChecked));
            OnPropertyChanged(nameof(CancelReservationButtonText));
        }

        private void SyncAreAllCheckedFromValues()
        {
            bool? areAllReservationsChecked;
            // Example: three items with one checked match neither All test and give null; an empty
            // list matches the first test and gives true.
            if (this.Reservations.All(o => o.IsChecked))
            { 
                areAllReservationsChecked = true;
            }
            else if (this.Reservations.All(o => !o.IsChecked))
            {
                areAllReservationsChecked = false;
            }
            else
            {
                areAllReservationsChecked = null;
            }
            // Goes through the setter, which calls SyncValuesFromAreAllChecked; for true or false
            // it rewrites the items to the values they already have, with listeners off, so no
            // loop forms.
            this.AreAllReservationsChecked = areAllReservationsChecked;
        }
        
        /// <summary>
        /// Callers pair false before replacing or bulk-editing items with true after; two true
        /// calls in a row would attach the handler twice, since += adds a second subscription.
        /// </summary>
        private void ListenToReservationsIsCheckedChanged(bool listen)
        {
            foreach (var reservationVm in Reservations)
            {
                if (listen)
                {
                    reservationVm.PropertyChanged += Reservations_PropertyChanged;
                }
                else
                {
                    reservationVm.PropertyChanged -= Reservations_PropertyChanged;
                }
            }
        }
        
        private void Reservations_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsChecked changes affect the select-all state; other item property changes are
            // ignored.
            if (e.PropertyName == nameof(ScheduleReservationViewModel.IsChecked))
            {
                SyncAreAllCheckedFromValues();
            }
        }
        
        private List<ScheduleReservationViewModel> GetCheckedReservationsCancelable()
        {
            // Returns a fresh list on each call, so the counts, the button text and the cancel
            // request each filter the items again.
            return Reservations.Where(reservation => reservation.IsChecked && !reservation.IsCanceled).ToList();
        }

        public int GetActiveReservationCount()
        {
            // Canceled reservations are excluded, so the count text shows only active ones.
            return this.Reservations.Where(reservation => !reservation.IsCanceled).Count();
        }
    }
}
