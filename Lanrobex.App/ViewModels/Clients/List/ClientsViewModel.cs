/*
 * Backs a client list screen. It loads clients with their dogs, membership status, lock state and
 * account activation, filters them, then narrows them by search text with highlighted matches.
 * AllFilteredClient keeps the full filtered set from BuildAllClientsViewModelAsync, and
 * SearchItems derives the visible Clients collection from it; a semaphore lets only one such pass
 * run at a time. Selection is coordinated through WeakReferenceMessenger: item selection changes
 * arrive as ClientItemSelectedChanged, while clicks, selection mode, scroll requests and selection
 * changes go out on MessageToken. Results from the create, detail and import pages are applied in
 * place or by a full reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.Converters;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Views.Clients.Detail;
using Lanrobex.App.Views.Clients.Import;
using Lanrobex.App.Views.Clients.InsertUpdate;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.Application.Services;
using Lanrobex.Domain.Models;
using Lanrobex.Domain.Sorts.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Extensions;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Dog;

namespace Lanrobex.App.ViewModels.Clients.List;

public class ClientsViewModel : ViewModelBase
{
    private string title;
    /// <summary>
    /// Baseline filter that excludes deleted and disabled clients; IsFiltered and
    /// IsSearchedOrFiltered compare Filter against it, and resets assign a clone of it rather than
    /// this instance.
    /// </summary>
    private readonly ClientFilter defaultFilter;
    private ClientFilter filter;
    private ObservableCollection<FilterPillViewModel> filterPills;
    private string searchText;
    /// <summary>
    /// Every client that passed the last filter pass, before search narrowing; SearchItems reads
    /// it, and insert and delete keep it in step with Clients.
    /// </summary>
    private List<ClientItemViewModel> AllFilteredClient;
    private ObservableCollection<ClientItemViewModel> clients;
    private SelectionMode selectionMode;
    /// <summary>
    /// Searches the fields not shown on a row, such as email, phones and comments; the label of the
    /// first field that matches becomes the prefix of the item's SearchMatch text.
    /// </summary>
    private SearchEngine<ClientItemViewModel> SearchEngineHiddenField;
    /// <summary>
    /// Serializes SearchAndFilterAsync, because background passes started from several commands
    /// could otherwise replace AllFilteredClient and Clients while another pass is reading them.
    /// </summary>
    private readonly SemaphoreSlim searchGate = new(1, 1);

    #region Properties
    public string Title
    {
        get => title;
        set => SetProperty(ref title, value);
    }

    public ClientFilter Filter
    {
        get => filter;
        set
        {
            // IsFiltered and IsSearchedOrFiltered are computed from filter, so bindings are told
            // to re-read them after every assignment.
            SetProperty(ref filter, value);
            OnPropertyChanged(nameof(IsFiltered));
            OnPropertyChanged(nameof(IsSearchedOrFiltered));
        }
    }

    /// <summary>
    /// Deleted removes the item from both the cached and the visible list. Updated re-reads the
    /// client, its dogs and membership, then refills the same item instance, keeping its
    /// account-activation flag. Any other result leaves the lists unchanged.
    /// </summary>
    public async Task ApplyContentActionResultAsync(ContentActionEnum contentActionResult, ClientItemViewModel clientItemViewModel)
    {
        if (contentActionResult == ContentActionEnum.Deleted)
        {
            AllFilteredClient.Remove(clientItemViewModel);
            Clients.Remove(clientItemViewModel);
            OnPropertyChanged(nameof(ClientCount));
        }
        else if (contentActionResult == ContentActionEnum.Updated)
        {
            ClientEntity entity = await ClientService.FindAsync(clientItemViewModel.Id);
            List<Lanrobex.App.DatabaseEntities.Dog.DogEntity> dogs = await DogService.GetAllByClientIdAsync(clientItemViewModel.Id, true);
            MembershipStatusClient membershipStatus = await MembershipService.CalculateMembershipStatusByClientAsync(clientItemViewModel.Id);
            bool isLocked = false;
            FillItemViewModel(clientItemViewModel, entity, dogs, membershipStatus, isLocked, clientItemViewModel.IsAccountActivated);
        }
    }

    /// <summary>
    /// Builds an item for a newly created client and inserts it into both lists at its sorted
    /// position, so no reload is needed; the new client's account is taken as not activated.
    /// </summary>
    private async Task<ClientItemViewModel> ApplyInsertActionResultAsync(Guid clientId)
    {
        ClientItemViewModel clientItemViewModel = new();

        ClientEntity client = await ClientService.FindAsync(clientId);
        List<Lanrobex.App.DatabaseEntities.Dog.DogEntity> dogs = await DogService.GetAllByClientIdAsync(clientId, true);
        MembershipStatusClient membershipStatus = await MembershipService.CalculateMembershipStatusByClientAsync(clientId);

        LockedClientsReport lockedClients = await PremiumService.GetLockedClientsAsync();
        bool isLocked = lockedClients.IsLocked(clientId);

        FillItemViewModel(clientItemViewModel, client, dogs, membershipStatus, isLocked, false);
        // Culture-sensitive comparison of full names, matching the order the lists are expected to
        // be in for InsertSorted.
        Comparison<ClientItemViewModel> comparison = (ClientItemViewModel x, ClientItemViewModel y) => x.FullName.CompareTo(y.FullName);

        AllFilteredClient.InsertSorted(clientItemViewModel, comparison);
        Clients.InsertSorted(clientItemViewModel, comparison);
        
        OnPropertyChanged(nameof(ClientCount));
        return clientItemViewModel;
    }

    public ObservableCollection<FilterPillViewModel> FilterPills
    {
        get => filterPills;
        set => SetProperty(ref filterPills, value);
    }


    /// <summary>
    /// Relies on ClientFilter.Equals; a filter equal in value to the baseline counts as unfiltered
    /// even when it is a different instance.
    /// </summary>
    public bool IsFiltered => !filter.Equals(defaultFilter);
    public bool IsSearchedOrFiltered => !string.IsNullOrEmpty(SearchText) || !filter.Equals(defaultFilter);
    #endregion
    #region Commands
    /// <summary>
    /// Each read of a command property builds a new command. This one opens the filter popup seeded
    /// with the baseline and current filter. Only an OK with a changed filter triggers a reload,
    /// which is fired without awaiting, so this IsBusy is cleared before the reload ends;
    /// SearchAndFilterAsync manages IsBusy on its own.
    /// </summary>
    public ICommand ShowFilterCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            ClientFilterViewModel filterModel = new();
            await filterModel.InitializeAsync(defaultFilter, this.Filter);
            OKCancelEnum result = await DialogService.ShowModalFilterPageAsync(new Lanrobex.App.Views.Shared._PopupFilterPage(new Lanrobex.App.Views.Clients.List.ClientFilterView(filterModel)));
            if (result == OKCancelEnum.OK)
            {
                ClientFilter newFilter = await filterModel.GetFilterAsync();

                if (newFilter.Equals(Filter) == false)
                {
                    Filter = newFilter;

                    _ = SearchAndFilterInBackgroundAsync(true);
                }
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });
    
    public ICommand ClearSelectionCommand => new AsyncRelayCommand(() => SelectAllItems(false));
    public ICommand SelectAllCommand => new AsyncRelayCommand(() => SelectAllItems(true));

    #region SelectAll
    /// <summary>
    /// Unregistering first means per-item ClientItemSelectedChanged messages sent while every item
    /// is updated are not handled, and one notification is raised afterwards instead. For example,
    /// with three items of which one is selected, select-all raises it once; if all three were
    /// already selected, nothing is raised. Selecting also switches to Multiple mode, clearing
    /// switches to None.
    /// </summary>
    private Task SelectAllItems(bool select)
    {
        UnsubscribeSelectionChanged();

        bool raiseSelectionChanged = Clients.Any(client => client.IsSelected != select);

        Clients.ForEach(client => client.IsSelected = select);
        SelectionMode = select ? SelectionMode.Multiple : SelectionMode.None;

        // Registering again is needed before any later item change can be seen; the unregister
        // above also keeps this from registering the same recipient twice, which the messenger
        // rejects.
        SubscribeSelectionChanged();
        if (raiseSelectionChanged)
            RaiseSelectionChanged();

        return Task.CompletedTask;
    }
    #endregion
    
    /// <summary>
    /// Pushes the create page and, on OK, requires a client id from its view model; a missing id
    /// throws and is routed to ExceptionService. The new item is then inserted and a scroll request
    /// is sent so the view can bring it into sight.
    /// </summary>
    public ICommand CreateClientCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            CreateClientPage page = new();

            OKCancelEnum result = await NavigationService.PushWithResultAsync<OKCancelEnum>(page, true);

            if(result == OKCancelEnum.OK)
            {
                if (page.ViewModel.ClientIdResult.HasValue == false)
                    throw new UnexpectedResultException("No clientId result found.");

                Guid clientId = page.ViewModel.ClientIdResult.Value;

                var clientItemViewModel = await ApplyInsertActionResultAsync(clientId);

                WeakReferenceMessenger.Default.Send(new ScrollToClientItemMessage(clientItemViewModel), MessageToken);
            }
        }
        catch (Exception e)
        {
            await ExceptionService.HandleExceptionAsync(e);
        }
    });
    
    /// <summary>
    /// A confirmed import triggers a full refresh, server sync included, since imported clients are
    /// not inserted one by one.
    /// </summary>
    public ICommand ImportCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ImportPage page = new(new Import.ImportViewModel());
            OKCancelEnum result = await NavigationService.PushWithResultAsync<OKCancelEnum>(page, true);

            if (result == OKCancelEnum.OK)
            {
                await ExecuteRefreshCommandAsync();
            }
        }
        catch (Exception e)
        {
            await ExceptionService.HandleExceptionAsync(e);
        }
    });

    /// <summary>
    /// Resets both the filter and the search text, then rebuilds the cached list in the background
    /// because the filter may have changed what the services return.
    /// </summary>
    public ICommand ClearFilterCommand => new Command(async () =>
    {
        try
        {
            Filter = defaultFilter.Clone() as ClientFilter;
            SearchText = String.Empty;

            _ = SearchAndFilterInBackgroundAsync(true);
        }
        catch (Exception e)
        {
            await ExceptionService.HandleExceptionAsync(e);
        }
    });

    public string SearchText
    {
        get => searchText;
        set
        {
            SetProperty(ref searchText, value);
            OnPropertyChanged(nameof(IsSearchedOrFiltered));
        }
    }
    /// <summary>
    /// The command parameter is not used; the search reads SearchText. Passing false only
    /// re-narrows the cached AllFilteredClient without querying services, and errors in the
    /// background pass are handled inside SearchAndFilterInBackgroundAsync, not by this catch.
    /// </summary>
    public ICommand SearchCommand => new AsyncRelayCommand<string>(async (string searchText) =>
    {
        try
        {
            _ = SearchAndFilterInBackgroundAsync(false);
        }
        catch (Exception e)
        {
            await ExceptionService.HandleExceptionAsync(e);
        }
    });

    /// <summary>
    /// Replaced wholesale by each search pass, so ClientCount is raised here as well.
    /// </summary>
    public ObservableCollection<ClientItemViewModel> Clients
    {
        get => clients;
        set
        {
            SetProperty(ref clients, value);
            OnPropertyChanged(nameof(ClientCount));
        }
    }
    public int ClientCount => Clients.Count;
    /// <summary>
    /// Both selection properties are computed on each read; RaiseSelectionChanged raises their
    /// change notifications.
    /// </summary>
    public int SelectedClientsCount => Clients.Count(client => client.IsSelected);
    public ReadOnlyCollection<ClientItemViewModel> SelectedClients => Clients.Where(client => client.IsSelected).ToList().AsReadOnly();

    #region Select All
    /// <summary>
    /// SetProperty returns false when the value is unchanged, so the SelectionModeChanged message
    /// goes out only on a real change.
    /// </summary>
    public SelectionMode SelectionMode
    {
        get => selectionMode;
        set
        {
            if (SetProperty(ref selectionMode, value))
                WeakReferenceMessenger.Default.Send(new SelectionModeChanged(value), MessageToken);
        }
    }

    /// <summary>
    /// True only in Multiple mode while at least one visible item is still unselected; in any other
    /// mode it is false.
    /// </summary>
    public bool IsSelectAllAvailable
    {
        get
        {
            if (SelectionMode == SelectionMode.Multiple)
                return Clients.Any(client => client.IsSelected == false);

            return false;
        }
    }
    #endregion

    /// <summary>
    /// In None mode a press is forwarded as a click message for opening the client; in Multiple
    /// mode it toggles the item's selection. Any other mode ignores the press.
    /// </summary>
    public ICommand OnItemPressCommand => new Command<ClientItemViewModel>((ClientItemViewModel item) =>
    {
        if (SelectionMode == SelectionMode.None)
            WeakReferenceMessenger.Default.Send(new ClientItemClicked(item), MessageToken);
        else if (SelectionMode == SelectionMode.Multiple)
            item.IsSelected = !item.IsSelected;
    });
    #endregion

    #region Constructeur
    /// <summary>
    /// Filter is assigned through its property so the dependent flags are raised, and the selection
    /// subscription is set up last, once the lists exist.
    /// </summary>
    public ClientsViewModel()
    {
        Title = string.Empty;
        defaultFilter = new ClientFilter()
        {
            IncludeDeleted = false,
            IncludeDisabled = false,
        };

        AllFilteredClient = new List<ClientItemViewModel>();
        clients = new ObservableCollection<ClientItemViewModel>();

        SearchEngineHiddenField = new SearchEngine<ClientItemViewModel>(new List<SearchFieldAccessor<ClientItemViewModel>>()
        {
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_ExternalId, (ClientItemViewModel model) => model.ExternalId),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_Email, (ClientItemViewModel model) => model.Email),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_ZipCode, (ClientItemViewModel model) => model.ZipCode),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_City, (ClientItemViewModel model) => model.City),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_Phone1, (ClientItemViewModel model) => model.Phone1),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_Phone2, (ClientItemViewModel model) => model.Phone2),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_AddressComment, (ClientItemViewModel model) => model.AddressComment),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_ContactComment, (ClientItemViewModel model) => model.ContactComment),
            new SearchFieldAccessor<ClientItemViewModel>(Resources_Strings.FieldLabel_Clients_PrivateComment, (ClientItemViewModel model) => model.PrivateComment)
        });

        Filter = defaultFilter.Clone() as ClientFilter;

        SubscribeSelectionChanged();
    }
    #endregion
    #region Methodes publiques
    /// <summary>
    /// Syncs with the server first so the reload reads fresh local data; sync failures are not
    /// caught here and reach the caller. Passing null keeps the current filter.
    /// </summary>
    public async Task ExecuteRefreshCommandAsync()
    {
        // -> Sync first
        await SyncService.SyncWithServerAsync();

        await InitializeAsync(null);
    }
    /// <summary>
    /// A non-null filter replaces the current one before loading. The pass is awaited here rather
    /// than run in the background, and it always rebuilds from the services. IsInitialized is set
    /// even when loading fails, after the error has gone to ExceptionService.
    /// </summary>
    public async Task InitializeAsync(ClientFilter? filter = null)
    {
        IsBusy = true;

        try
        {
            if (filter != null)
            {
                this.Filter = filter;
            }

            await SearchAndFilterAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
    #endregion
    #region Methodes privees
    private void UnsubscribeSelectionChanged()
    {
        WeakReferenceMessenger.Default.Unregister<ClientItemSelectedChanged>(this);
    }

    /// <summary>
    /// Only items in the visible Clients list trigger a notification; an item that is cached but
    /// hidden by the search is ignored.
    /// </summary>
    private void SubscribeSelectionChanged()
    {
        WeakReferenceMessenger.Default.Register<ClientItemSelectedChanged>(this, (object sender, ClientItemSelectedChanged message) =>
        {
            var clientItemViewModel = message.Value;

            if (Clients.Contains(clientItemViewModel))
                RaiseSelectionChanged();
        });
    }
    /// <summary>
    /// Sends the general SelectionChanged message and refreshes the three computed selection
    /// properties that depend on IsSelected.
    /// </summary>
    private void RaiseSelectionChanged()
    {
        WeakReferenceMessenger.Default.Send(new SelectionChanged(), MessageToken);

        OnPropertyChanged(nameof(SelectedClients));
        OnPropertyChanged(nameof(SelectedClientsCount));
        OnPropertyChanged(nameof(IsSelectAllAvailable));
    }

    /// <summary>
    /// Loads the filtered clients, then fetches locks, dogs, membership statuses and linked users
    /// in one batch call each instead of once per client. The results are indexed by client id for
    /// the loop below.
    /// </summary>
    private async Task<List<ClientItemViewModel>> BuildAllClientsViewModelAsync()
    {
        // -> Get all clients
        List<ClientEntity> clientEntities = await ClientService.GetAllAsync(this.Filter);
        List<Guid> clientsIds = clientEntities.Select(entity => entity.Id).ToList();

        LockedClientsReport lockedClients = await PremiumService.GetLockedClientsAsync();
        List<DogEntity> dogs = await DogService.GetAllByClientIdsAsync(clientsIds, true);
        List<MembershipStatusClient> membershipStatus = await MembershipService.CalculateAllMembershipStatusByClientsAsync(clientsIds);
        List<UserEntity> users = await UserService.FindAllAsync(clientEntities.Where(client => client.UserId.HasValue).Select(client => client.UserId.Value));

        Dictionary<Guid, List<Lanrobex.App.DatabaseEntities.Dog.DogEntity>> dogsByClientId = dogs.ToGroupDictionary(entity => entity.ClientIdOwner);
        // ToDictionary throws if the membership service returns two statuses for the same client
        // id.
        Dictionary<Guid, MembershipStatusClient> membershipStatusByClientId = membershipStatus.ToDictionary(o => o.ClientId);


        //Calcul view model
        List<ClientItemViewModel> items = new();
        foreach (ClientEntity clientEntity in clientEntities)
        {
            List<Lanrobex.App.DatabaseEntities.Dog.DogEntity> clientDogs = dogsByClientId.GetByKey(clientEntity.Id, new List<Lanrobex.App.DatabaseEntities.Dog.DogEntity>());
            // A client with no membership entry gets null, while FillItemViewModel reads its
            // status enum, so every listed client needs an entry in the batch result.
            MembershipStatusClient clientMembershipStatus = membershipStatusByClientId.GetByKey(clientEntity.Id, null)!;

            bool isLocked = lockedClients.IsLocked(clientEntity.Id);

            bool isAccountActivated = false;
            if(clientEntity.UserId.HasValue)
            {
                // A client whose linked user is not found in the batch counts as not activated, as
                // does a client without a user id.
                UserEntity? userEntity = users.FirstOrDefault(user => user.Id == clientEntity.UserId.Value);
                isAccountActivated = userEntity?.IsAccountActivated() ?? false;
            }
        
            ClientItemViewModel item = new();
            FillItemViewModel(item, clientEntity, clientDogs, clientMembershipStatus, isLocked, isAccountActivated);
            items.Add(item);
        }

        return items;
    }
    /// <summary>
    /// Copies entity data onto the row and clears SearchMatch and IsSelected, so a refilled item
    /// starts unselected and unsearched. Prospect status comes from the membership service resolved
    /// through IoC, since this method is static.
    /// </summary>
    private static void FillItemViewModel(ClientItemViewModel viewModel, ClientEntity clientEntity, List<Lanrobex.App.DatabaseEntities.Dog.DogEntity> dogs, MembershipStatusClient membershipStatus, bool isLocked, bool isAccountActivated)
    {
        bool isProspect = IoC.Resolve<IMembershipService>().IsProspect(membershipStatus.MembershipStatusEnum);

        viewModel.Id = clientEntity.Id;
        viewModel.IsEnabled = clientEntity.IsEnabled;
        string fullName = DisplayHelper.GetFullNameWithProspect(clientEntity.FirstName, clientEntity.LastName, null,
                   DisplayHelper.FullNameTypeEnum.FirstNameLastName, isProspect);
        viewModel.FullName = fullName;
        viewModel.IsProspect = isProspect;
        viewModel.IsAccountActivated = isAccountActivated;
        // Dog names are sorted and comma-joined; for example, Rex and Bella give "Bella, Rex". A
        // client without dogs shows the Generic_NoDog text.
        viewModel.DogNames = dogs.Count > 0
            ? string.Join(", ", dogs.OrderBy(dog => dog.Name).Select(dog => dog.Name))
            : Resources_Strings.Generic_NoDog;
        viewModel.ZipCode = clientEntity.ZipCode;
        viewModel.AddressComment = clientEntity.AddressComment;
        viewModel.City = clientEntity.City;
        viewModel.ContactComment = clientEntity.ContactComment;
        viewModel.Email = clientEntity.Email;
        viewModel.ExternalId = clientEntity.ExternalId;
        viewModel.Phone1 = clientEntity.Phone1;
        viewModel.Phone2 = clientEntity.Phone2;
        viewModel.PrivateComment = clientEntity.PrivateComment;
        viewModel.SearchMatch = String.Empty;
        // A row is marked pending while either an update or an insert has not yet been synced.
        viewModel.IsPending = clientEntity.HasPendingUpdate || clientEntity.HasPendingInsert;
        viewModel.CivilityEnum = clientEntity.CivilityEnum;
        viewModel.MembershipStatus = membershipStatus.MembershipStatusEnum;
        viewModel.MembershipStatusLabel = membershipStatus.MembershipStatusEnum.GetLabel().ToUpper();
        viewModel.IsSelected = false;
        viewModel.IsLocked = isLocked;
    }

    /// <summary>
    /// Runs the pass on the thread pool and handles its errors inside, so callers can discard the
    /// returned task without losing exceptions.
    /// </summary>
    private Task SearchAndFilterInBackgroundAsync(bool rebuildFilteredClientList)
    {
        return Task.Run(async () =>
        {
            try
            {
                await SearchAndFilterAsync(rebuildFilteredClientList);
            }
            catch (Exception e)
            {
                await ExceptionService.HandleExceptionAsync(e);
            }
        });
    }
    /// <summary>
    /// Waits for the gate before setting IsBusy, and the finally block releases it even when
    /// loading throws. With false, the cached AllFilteredClient from the last rebuild is reused.
    /// </summary>
    private async Task SearchAndFilterAsync (bool rebuildFilteredClientList)
    {
        await searchGate.WaitAsync();
        IsBusy = true;
        try
        {
            if(rebuildFilteredClientList)
                AllFilteredClient = await BuildAllClientsViewModelAsync();
            
            IEnumerable<ClientItemViewModel> searchedItems = SearchItems(AllFilteredClient);

            Clients = new ObservableCollection<ClientItemViewModel>(searchedItems);
        }
        finally
        {
            searchGate.Release();
            IsBusy = false;
        }
    }
    /// <summary>
    /// Rewrites each item's FullName and DogNames with highlight markup for the current SearchText
    /// and sets SearchMatch to "label : highlighted value" from the first matching hidden field, or
    /// null when none matches.
    /// </summary>
    private IEnumerable<ClientItemViewModel> SearchItems(IEnumerable<ClientItemViewModel> models)
    {
        List<ClientItemViewModel> items = new List<ClientItemViewModel>();
        foreach (var client in models)
        {
            bool isFullNameHighlighted; 
            client.FullName = StringToHighlightFormattedStringConverter.ReplaceHighlight(client.FullName, SearchText, out isFullNameHighlighted);

            bool isDogNameHighlighted; 
            client.DogNames = StringToHighlightFormattedStringConverter.ReplaceHighlight(client.DogNames, SearchText, out isDogNameHighlighted);

            SearchMatch? searchMatch = SearchEngineHiddenField.SearchFirst(client, SearchText);

            string? searchMatchString = null;
            if (searchMatch is not null)
            {
                bool isSearchMatchStringHighlighted;
                searchMatchString = searchMatch.Label + " : " + StringToHighlightFormattedStringConverter.ReplaceHighlight(searchMatch.ValueAsString, SearchText, out isSearchMatchStringHighlighted);
            }

            client.SearchMatch = searchMatchString; 

            // With empty search text every item is kept. Otherwise an item stays if its name or
            // dog names were highlighted or a hidden field matched; for example, a client whose
            // only match is in its city is kept and shows that field in SearchMatch.
            if (string.IsNullOrEmpty(SearchText) || isFullNameHighlighted || isDogNameHighlighted || searchMatch is not null)
            {
                items.Add(client);
            }
        }

        return items;
    }
    /// <summary>
    /// Returns null without navigating when no item is given, or when the client is locked, in
    /// which case the premium dialog is shown instead. Otherwise it pushes the detail page, applies
    /// its result to the lists and returns that result.
    /// </summary>
    public async Task<ContentActionEnum?> TryOpenClientPageAsync(ClientItemViewModel? clientItemViewModel)
    { 
        if (clientItemViewModel is null)
            return null;

        if(clientItemViewModel.IsLocked)
        {
            await PremiumService.ShowDialogLockedClientFeature();
            return null;
        }


        ClientPage clientPage = new ClientPage(clientItemViewModel.Id);
        ContentActionEnum contentActionResult = await NavigationService.PushWithResultAsync<ContentActionEnum>(clientPage, true);

        await this.ApplyContentActionResultAsync(contentActionResult, clientItemViewModel);

        return contentActionResult;
    }
    #endregion
}
