/*
 * Backs a client detail screen: InitializeAsync loads one client record by id, copies its fields
 * into bindable properties, then fills four lists (notes, recent reservations, ongoing or
 * suspended memberships, dogs) through separate private loaders. The commands either act on the
 * client directly (archive toggle, delete, mail, dialer, SMS and map launchers) or push another
 * page, await its result, and rerun only the loader whose data that page can change. ClientId is
 * set first by InitializeAsync and is the key every loader and most commands use, so
 * InitializeAsync must complete before the screen is useful. ContentActionResult collects whether
 * the client was changed or deleted while this screen was open, and only this class can set it.
 */
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.App.ViewModels.Reservations.List;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.InsertUpdate;
using Lanrobex.App.Views.Dogs.Detail;
using Lanrobex.App.Views.Dogs.InsertUpdate;
using Lanrobex.App.Views.Memberships.List;
using Lanrobex.App.Views.Notes.Detail;
using Lanrobex.App.Views.Notes.List;
using Lanrobex.App.Views.Reservations.List;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using OneOf;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.Detail
{
    /// <summary>
    /// Every property setter goes through SetProperty so bound views refresh. Most properties are
    /// plain copies of the client record and carry no logic of their own.
    /// </summary>
    public class ClientViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds its default value until InitializeAsync assigns it. It is assigned before the
        /// lookup, so it keeps the requested id even when no client is found.
        /// </summary>
        public Guid ClientId { get; private set; }

        /// <summary>
        /// Upper bound passed to the reservation builder, so LastReservations holds at most eight
        /// items.
        /// </summary>
        public const int MaxReservationCount = 8;
        public const int MaxNoteCount = 3;

        /// <summary>
        /// Filled by ResourceHelper.GetClientImageSource during InitializeAsync, not from the
        /// client record.
        /// </summary>
        private ImageSource photoImageSource;
        public ImageSource PhotoImageSource
        {
            get => photoImageSource;
            set => SetProperty(ref photoImageSource, value);
        }

        private string fullName;
        public string FullName
        {
            get => fullName;
            set => SetProperty(ref fullName, value);
        }

        /// <summary>
        /// BirthDateString is computed from this field and has no setter, so the BirthDate setter
        /// raises its change notification by hand. Without that call a bound label would keep
        /// showing the old date.
        /// </summary>
        private DateTime? birthDate;
        public string BirthDateString => birthDate.ToDateString();
        public DateTime? BirthDate
        {
            get => birthDate;
            set
            {
                SetProperty(ref birthDate, value);
                OnPropertyChanged(nameof(BirthDateString));
            }
        }

        private string externalId;
        public string ExternalId
        {
            get => externalId;
            set => SetProperty(ref externalId, value);
        }

        private string email;
        public string Email
        {
            get => email;
            set => SetProperty(ref email, value);
        }

        private string address1;
        public string Address1
        {
            get => address1;
            set => SetProperty(ref address1, value);
        }

        private string address2;
        public string Address2
        {
            get => address2;
            set => SetProperty(ref address2, value);
        }

        private string address3;
        public string Address3
        {
            get => address3;
            set => SetProperty(ref address3, value);
        }

        private string addressComplement;
        public string AddressComplement
        {
            get => addressComplement;
            set => SetProperty(ref addressComplement, value);
        }

        private string zipCode;
        public string ZipCode
        {
            get => zipCode;
            set => SetProperty(ref zipCode, value);
        }

        private string city;
        public string City
        {
            get => city;
            set => SetProperty(ref city, value);
        }

        private string phone1;
        public string Phone1
        {
            get => phone1;
            set => SetProperty(ref phone1, value);
        }

        /// <summary>
        /// Display form of Phone1, produced by PhoneHelper with the saved organisation's country
        /// code. The dialer and SMS commands use the raw Phone1, not this value.
        /// </summary>
        private string phone1Formatted;
        public string Phone1Formatted
        {
            get => phone1Formatted;
            set => SetProperty(ref phone1Formatted, value);
        }

        private string phone2;
        public string Phone2
        {
            get => phone2;
            set => SetProperty(ref phone2, value);
        }

        private string phone2Formatted;
        public string Phone2Formatted
        {
            get => phone2Formatted;
            set => SetProperty(ref phone2Formatted, value);
        }

        private string addressComment;
        public string AddressComment
        {
            get => addressComment;
            set => SetProperty(ref addressComment, value);
        }

        private string contactComment;
        public string ContactComment
        {
            get => contactComment;
            set => SetProperty(ref contactComment, value);
        }

        private string privateComment;
        public string PrivateComment
        {
            get => privateComment;
            set => SetProperty(ref privateComment, value);
        }

        private DateTime? registrationDate;
        public DateTime? RegistrationDate
        {
            get => registrationDate;
            set => SetProperty(ref registrationDate, value);
        }

        /// <summary>
        /// Fetched from MembershipService before AccountActivationState, because that state is
        /// derived from it.
        /// </summary>
        private bool isProspect;
        public bool IsProspect
        {
            get => isProspect;
            set => SetProperty(ref isProspect, value);
        }

        private AccountActivationStateEnum accountActivationState;
        public AccountActivationStateEnum AccountActivationState
        {
            get => accountActivationState;
            set => SetProperty(ref accountActivationState, value);
        }

        /// <summary>
        /// Starts as Unchanged and is raised only by the commands: Updated after an edit, an
        /// archive toggle or a child page reporting a change, and Deleted just before the page is
        /// popped after a deletion.
        /// </summary>
        public ContentActionEnum ContentActionResult { get; private set; } = ContentActionEnum.Unchanged;

        private DateTime? endDate;
        public DateTime? EndDate
        {
            get => endDate;
            set => SetProperty(ref endDate, value);
        }

        /// <summary>
        /// Defaults to true, so the archive command offers archiving until InitializeAsync copies
        /// the stored flag.
        /// </summary>
        private bool isEnabled = true;
        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }

        /// <summary>
        /// The lists start empty rather than null so bindings have a collection before loading.
        /// Each loader replaces the whole collection instead of editing it in place.
        /// </summary>
        private ObservableCollection<ReservationItemViewModel> lastReservations = [];

        public ObservableCollection<ReservationItemViewModel> LastReservations
        {
            get => lastReservations;
            set => SetProperty(ref lastReservations, value);
        }

        private ObservableCollection<NoteItemViewModel> lastNotes = [];
        public ObservableCollection<NoteItemViewModel> LastNotes
        {
            get => lastNotes;
            set => SetProperty(ref lastNotes, value);
        }

        /// <summary>
        /// Set from the status calculated for the client in InitializeMembershipsAsync, independent
        /// of which items end up in Memberships.
        /// </summary>
        private MembershipStatusEnum membershipStatus;
        public MembershipStatusEnum MembershipStatus
        {
            get => membershipStatus;
            set => SetProperty(ref membershipStatus, value);
        }

        private ObservableCollection<MembershipItemViewModel> memberships = [];
        public ObservableCollection<MembershipItemViewModel> Memberships
        {
            get => memberships;
            set => SetProperty(ref memberships, value);
        }

        /// <summary>
        /// True when the client has at least one ongoing, suspended or completed membership, as
        /// counted in InitializeMembershipsAsync.
        /// </summary>
        private bool hasMembershipHistory;
        public bool HasMembershipHistory
        {
            get => hasMembershipHistory;
            set => SetProperty(ref hasMembershipHistory, value);
        }

        /// <summary>
        /// Each read of a command property builds a new AsyncRelayCommand; this holds for every
        /// command property in this class.
        /// </summary>
        public ICommand ArchiveUnarchiveCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // The dialog depends on the current state: an enabled client gets the archive
                    // title, message and icon, an archived one the unarchive versions.
                    OKCancelEnum okCancelResult = IsEnabled ?
                        await DialogService.ShowModalOkCancelAsync(
                        Resources_Strings.Client_ConfirmDisableTitle,
                        Resources_Strings.Client_ConfirmDisableMessage,
                        null, null,
                        Resources_Strings.Generic_Archive, Resources_Strings.Generic_Cancel,
                        ResourceHelper.GetImageSource(ResourceHelper.ArchiveIcon),
                        ButtonStyleEnum.Normal)
                        :
                        await DialogService.ShowModalOkCancelAsync(
                        Resources_Strings.Client_ConfirmEnableTitle,
                        Resources_Strings.Client_ConfirmEnableMessage,
                        null, null,
                        Resources_Strings.Generic_Unachive, Resources_Strings.Generic_Cancel,
                        ResourceHelper.GetImageSource(ResourceHelper.ArchiveUndoIcon),
                        ButtonStyleEnum.Normal);

                    if (okCancelResult == OKCancelEnum.OK)
                    {
                        // The service is asked for the opposite of the current state, and
                        // IsEnabled is flipped locally only after it succeeds. Example: IsEnabled
                        // is true, the user confirms, the service gets false, and on success
                        // IsEnabled becomes false. On failure a snackbar is shown and nothing
                        // changes.
                        if (!await ClientService.UpdateIsEnabledAsync(ClientId, !IsEnabled, true))
                        {
                            DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled);
                            return;
                        }

                        ContentActionResult = ContentActionEnum.Updated;
                        IsEnabled = !IsEnabled;
                    }
                }
                catch (Exception exception)
                {
                    // Errors from the dialog or the service are passed to ExceptionService instead
                    // of being thrown; every command in this class handles exceptions the same
                    // way.
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand DeleteCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    OKCancelEnum okCancelResult = await DialogService.ShowModalOkCancelAsync(
                        Resources_Strings.Client_ConfirmDeleteTitle,
                        Resources_Strings.Client_ConfirmDeleteMessage,
                        null, null,
                        Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel,
                        ResourceHelper.GetImageSource(ResourceHelper.DeleteIcon),
                        ButtonStyleEnum.Delete);

                    if (okCancelResult == OKCancelEnum.OK)
                    {
                        // Deletes the client together with its children. On failure a snackbar is
                        // shown and the page stays open with ContentActionResult untouched.
                        if (!await ClientService.DeleteWithChildrenAsync(ClientId, true))
                        {
                            DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete);
                            return;
                        }

                        // Set before PopAsync so the value already reads Deleted when the page
                        // leaves the navigation stack.
                        ContentActionResult = ContentActionEnum.Deleted;
                        await NavigationService.PopAsync();
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand ModifyCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // The edit page returns OK or cancel; only OK counts as a change.
                    var editClientPage = new EditClientPage(ClientId);
                    var editResult = await NavigationService.PushWithResultAsync<OKCancelEnum>(editClientPage);
                    if (editResult == OKCancelEnum.OK)
                    {
                        ContentActionResult = ContentActionEnum.Updated;
                        // A full reload rather than one list, because the edit can touch any
                        // client field; it also reruns all four list loaders.
                        await InitializeAsync(ClientId);
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ObservableCollection<ClientDogItemViewModel> Dogs
        {
            get => dogs;
            set => SetProperty(ref dogs, value);
        }
        private ObservableCollection<ClientDogItemViewModel> dogs;

        public ICommand DogClickedCommand =>
            new AsyncRelayCommand<ClientDogItemViewModel>(
                async (ClientDogItemViewModel dogItem) =>
                {
                    try
                    {
                        // A null parameter does nothing.
                        if (dogItem == null)
                            return;

                        // Locked dogs open the premium dialog instead of the detail page.
                        if (dogItem.DogAvatar.IsLocked)
                        {
                            await PremiumService.ShowDialogLockedDogFeature();
                            return;
                        }

                        var dogDetailPage = new DogPage(dogItem.DogAvatar.Id);
                        var dogDetailResult = await NavigationService.PushWithResultAsync<ContentActionEnum>(dogDetailPage);

                        // Only Deleted or Updated trigger a reload. The dog list is rebuilt first,
                        // so ContentActionResult is set only if that rebuild finishes without
                        // throwing.
                        if (dogDetailResult == ContentActionEnum.Deleted || dogDetailResult == ContentActionEnum.Updated)
                        {
                            await InitializeDogsAsync();
                            ContentActionResult = ContentActionEnum.Updated;
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });

        public ICommand AddDogCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    var editDogPage = new EditDogPage(ClientId, null);
                    var addResult = await NavigationService.PushWithResultAsync<OKCancelEnum>(editDogPage);
                    // Only OK reloads the dog list and marks the client updated; any other result
                    // leaves everything as it was.
                    if (addResult == OKCancelEnum.OK)
                    {
                        await InitializeDogsAsync();
                        ContentActionResult = ContentActionEnum.Updated;
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand EmailCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Uses the stored Email as it is.
                    await OpenUrlService.TryOpenEmail(Email);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand Phone1Command =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Passes the raw Phone1, not Phone1Formatted.
                    await OpenUrlService.TryOpenPhone(Phone1);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand SendSMS1Command =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Passes an empty string and a one-element collection holding Phone1.
                    await OpenUrlService.TryOpenSmsAsync(string.Empty, [Phone1]);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand Phone2Command =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    await OpenUrlService.TryOpenPhone(Phone2);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand SendSMS2Command =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Same call as SendSMS1Command, with Phone2 as the single element.
                    await OpenUrlService.TryOpenSmsAsync(string.Empty, [Phone2]);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand AddressCommand =>
            new AsyncRelayCommand(async () =>
            {
                try
                {
                    // The six address parts are combined into one map address, which is then
                    // opened with FullName as the second argument.
                    var address = OpenUrlService.GetMapAddress(Address1,
                                                      Address2,
                                                      Address3,
                                                      AddressComplement,
                                                      ZipCode,
                                                      City);

                    await OpenUrlService.TryOpenMapAsync(address, FullName);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            });

        public ICommand ShowNoteHistoryCommand =>
            new AsyncRelayCommand(async () =>
            {
                // IsBusy is set before the list is built and cleared only in finally, after
                // PushWithResultAsync has completed, so it stays true while waiting for the note
                // list page's result.
                IsBusy = true;

                try
                {
                    var noteListViewModel = new NoteListViewModel();
                    // The list view model is loaded before the page is created, so the page is
                    // handed ready data.
                    await noteListViewModel.InitializeAsync(ClientId);

                    var noteListPage = new NoteListPage(noteListViewModel);
                    var noteListResult = await NavigationService.PushWithResultAsync<ChangedEnum>(noteListPage);
                    // Only Changed reloads the notes shown here and marks the client updated.
                    if (noteListResult == ChangedEnum.Changed)
                    {
                        await InitializeNotesAsync();
                        ContentActionResult = ContentActionEnum.Updated;
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
                finally
                {
                    IsBusy = false;
                }
            });

        public ICommand ShowReservationHistoryCommand =>
            new AsyncRelayCommand(async () =>
            {
                IsBusy = true;

                try
                {
                    var popupReservationListViewModel = new PopupReservationHistoryViewModel();
                    // The reservation history is shown as a popup that returns no result, so
                    // nothing here is reloaded afterwards.
                    await popupReservationListViewModel.InitializeAsync(ClientId, null);
                    var popupReservationHistoryPage = new _PopupReservationHistory(popupReservationListViewModel);
                    await NavigationService.PushPopupAsync(popupReservationHistoryPage);
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
                finally
                {
                    IsBusy = false;
                }
            });

        public ICommand ShowMembershipHistoryCommand =>
            new AsyncRelayCommand(async () =>
            {
                IsBusy = true;

                try
                {
                    var clientMembershipListViewModel = new ClientMembershipListViewModel();
                    await clientMembershipListViewModel.InitializeAsync(ClientId);

                    var clientMembershipListPage = new ClientMembershipListPage(clientMembershipListViewModel);
                    var clientMembershipListPageResult = await NavigationService.PushWithResultAsync<ChangedEnum>(clientMembershipListPage);
                    // On Changed, memberships are reloaded but ContentActionResult is left as it
                    // was.
                    if (clientMembershipListPageResult == ChangedEnum.Changed)
                    {
                        await InitializeMembershipsAsync();
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
                finally
                {
                    IsBusy = false;
                }
            });

        public ICommand AddMembershipCommand =>
            new AsyncRelayCommand(async () =>
            {
                IsBusy = true;

                try
                {
                    var shoppingListPage = new ShoppingListPage(ClientId);
                    var addResult = await NavigationService.PushWithResultAsync<OKCancelEnum>(shoppingListPage);

                    // Only OK reloads memberships and marks the client updated.
                    if (addResult == OKCancelEnum.OK)
                    {
                        await InitializeMembershipsAsync();
                        ContentActionResult = ContentActionEnum.Updated;
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
                finally
                {
                    IsBusy = false;
                }
            });

        public ICommand AddNoteCommand =>
            new AsyncRelayCommand(async () =>
            {
                IsBusy = true;

                try
                {
                    // The note page receives an insert parameter bound to this client.
                    var notePage = new NotePage(new InsertNoteOnClientParameter(ClientId));
                    var insertResult = await NavigationService.PushWithResultAsync<ContentActionExEnum>(notePage);

                    // Any ContentActionExEnum value other than Unchanged reloads the notes and
                    // marks the client updated.
                    if (insertResult != ContentActionExEnum.Unchanged)
                    {
                        await InitializeNotesAsync();
                        ContentActionResult = ContentActionEnum.Updated;
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
                finally
                {
                    IsBusy = false;
                }
            });

        /// <summary>
        /// Leaves every property at its default; ClientId and all displayed data come only from
        /// InitializeAsync.
        /// </summary>
        public ClientViewModel()
        {
        }

        /// <summary>
        /// Exceptions are not caught here and reach the caller, but the finally block still clears
        /// IsBusy and sets IsInitialized, so IsInitialized is true even after a failed load.
        /// </summary>
        public async Task InitializeAsync(Guid clientId)
        {
            IsBusy = true;

            try
            {
                ClientId = clientId;

                var clientEntity = await ClientService.FindAsync(clientId);
                // A missing record becomes an ApplicationDataException naming the id, before any
                // displayed property changes.
                if (clientEntity is null)
                {
                    throw new ApplicationDataException($"Invalid data : No local client found with Id='{clientId}'");
                }

                IsProspect = await MembershipService.IsProspectAsync(clientEntity.Id);

                // The activation state needs both the user account's activation flag and
                // IsProspect, which is why IsProspect is fetched first.
                var isAccountActivated = await UserService.IsAccountActivated(clientEntity.UserId);
                AccountActivationState = AccountActivationStateHelper.GetAccountActivationStateEnum(isAccountActivated, IsProspect);

                // The saved organisation supplies the country code used to format both phone
                // numbers below.
                var organisationEntity = await AccountService.GetSavedAccountOrganisationAsync();

                Address1 = clientEntity.Address1;
                Address2 = clientEntity.Address2;
                Address3 = clientEntity.Address3;
                AddressComment = clientEntity.AddressComment;
                AddressComplement = clientEntity.AddressComplement;
                BirthDate = clientEntity.BirthDate;
                City = clientEntity.City;
                ContactComment = clientEntity.ContactComment;
                Email = clientEntity.Email;
                ExternalId = clientEntity.ExternalId;
                // FullName combines first name, last name and civility through DisplayHelper
                // rather than copying a stored field.
                FullName = DisplayHelper.GetFullName(clientEntity.FirstName, clientEntity.LastName, clientEntity.CivilityEnum);
                Phone1 = clientEntity.Phone1;
                Phone1Formatted = PhoneHelper.FormatOutOfCountryCallingNumber(clientEntity.Phone1, organisationEntity.IsoCountryCode);
                Phone2 = clientEntity.Phone2;
                Phone2Formatted = PhoneHelper.FormatOutOfCountryCallingNumber(clientEntity.Phone2, organisationEntity.IsoCountryCode);
                PrivateComment = clientEntity.PrivateComment;
                RegistrationDate = clientEntity.RegistrationDate;
                ZipCode = clientEntity.ZipCode;
                PhotoImageSource = ResourceHelper.GetClientImageSource();
                IsEnabled = clientEntity.IsEnabled;

                // The four list loaders run one after another, each awaited, and all of them use
                // the ClientId assigned above.
                await InitializeNotesAsync();
                await InitializeReservationsAsync();
                await InitializeMembershipsAsync();
                await InitializeDogsAsync();
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Rebuilds LastNotes from NoteListViewModel.BuildNoteItemsAsync. The callback given to the
        /// items reloads this same list and marks the client updated, so every rebuilt item gets a
        /// fresh callback that points back here.
        /// </summary>
        private async Task InitializeNotesAsync()
        {
            var noteItemViewModels = await NoteListViewModel.BuildNoteItemsAsync(ClientId, IconDisplayEnum.IconOnly, async _ =>
            {
                await InitializeNotesAsync();
                ContentActionResult = ContentActionEnum.Updated;
            }, 0);

            LastNotes = new ObservableCollection<NoteItemViewModel>(noteItemViewModels);
            OnPropertyChanged(nameof(LastNotes));
        }

        private async Task InitializeReservationsAsync()
        {
            // Fetches at most MaxReservationCount (8) reservations for the client and replaces
            // LastReservations with them.
            var reservationViewModels = await PopupReservationHistoryViewModel.BuildReservationItemViewModelListAsync(ClientId, null, MaxReservationCount);
            LastReservations = new ObservableCollection<ReservationItemViewModel>(reservationViewModels);
        }

        /// <summary>
        /// Three steps: compute the overall membership status, build items for Ongoing and
        /// Suspended memberships with click commands, then check for one Completed membership to
        /// decide HasMembershipHistory.
        /// </summary>
        private async Task InitializeMembershipsAsync()
        {
            var membershipStatusClient = await MembershipService.CalculateMembershipStatusByClientAsync(ClientId);
            MembershipStatus = membershipStatusClient.MembershipStatusEnum;

            var membershipViewModels = await MembershipItemViewModel.BuildMembershipItemsAsync(ClientId, [MembershipStatusEnum.Ongoing, MembershipStatusEnum.Suspended]);
            // Each item gets a command capturing that item, which opens its detail page. Any
            // result other than Unchanged reloads this whole list, replacing these items and their
            // commands, and marks the client updated.
            membershipViewModels.ForEach(membershipViewModel =>
            {
                membershipViewModel.ClickedCommand = new AsyncRelayCommand(async () =>
                {
                    IsBusy = true;

                    try
                    {
                        var membershipDetailPage = new Views.Memberships.Detail.MembershipDetailPage(membershipViewModel.MembershipId);
                        var membershipDetailResult = await NavigationService.PushWithResultAsync<ContentActionEnum>(membershipDetailPage);
                        if (membershipDetailResult != ContentActionEnum.Unchanged)
                        {
                            await InitializeMembershipsAsync();
                            ContentActionResult = ContentActionEnum.Updated;
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
            });
            Memberships = new ObservableCollection<MembershipItemViewModel>(membershipViewModels);

            int counterLastMemberships = 0;

            // Asks for at most one non-deleted membership that the filter classes as Completed as
            // of today; only whether one exists is used.
            var currentMembershipEntity = (await MembershipService.GetAllAsync(new Domain.Filters.Client.MembershipFilter
            {
                ClientId = ClientId,
                IncludeDeleted = false,
                MembershipStatuses = new Domain.Filters.Client.MembershipStatusesFilter(DateTime.Today, [MembershipStatusEnum.Completed])
            }, maxResultCount: 1)).FirstOrDefault();

            // Example: two ongoing or suspended items plus one completed membership give 3, so
            // HasMembershipHistory is true; no items and no completed membership give 0 and false.
            counterLastMemberships += membershipViewModels.Count;
            if (currentMembershipEntity is not null)
            {
                counterLastMemberships++;
            }

            HasMembershipHistory = counterLastMemberships > 0; 
        }

        /// <summary>
        /// Builds one ClientDogItemViewModel per avatar returned by ToAvatarItemsWithText, so the
        /// list follows the avatar order.
        /// </summary>
        private async Task InitializeDogsAsync()
        {
            var dogEntities = await DogService.GetAllByClientIdAsync(ClientId, true, false);
            var dogAvatars = await DogService.ToAvatarItemsWithText(dogEntities);

            var dogs = new List<ClientDogItemViewModel>();

            foreach (var avatar in dogAvatars)
            {
                // First throws InvalidOperationException if an avatar has no entity with the same
                // Id, so every avatar must come from dogEntities.
                var dogEntity = dogEntities.First(o => o.Id == avatar.Id);
                // Three lookups per dog, each awaited in turn: the dog's current level record
                // gives a level id, the level gives an organisation image id. Load time therefore
                // grows with the number of dogs.
                var dogLevelEntity = await DogService.FindDogLevelAsync(dogEntity.CurrentDogLevelId);
                var levelEntity = await OrganisationDataService.FindLevelAsync(dogLevelEntity.LevelId);
                var organisationImageEntity = await OrganisationDataService.FindOrganisationImageAsync(levelEntity.OrganisationImageId);

                // The organisation image is stored as Base64 and decoded into an ImageSource here.
                var imageSource = ImageHelper.Base64ToImageSource(organisationImageEntity.ImageBase64);
                var dog = new ClientDogItemViewModel(avatar, imageSource);
                dogs.Add(dog);
            }

            // The list is built in full first and assigned once, so the view gets one change
            // notification instead of one per dog.
            Dogs = new ObservableCollection<ClientDogItemViewModel>(dogs);
        }
    }
}
