/*
 * Backs the dog list screen. It loads the dogs that match Filter, together with their owner,
 * breeds, level, level image, photo and lock state, then narrows them by SearchText and highlights
 * the matches. SearchAndFilterAsync drives this: with a rebuild, BuildAllDogsViewModelAsync
 * reloads AllFilteredDogs from the services, and SearchItems then produces the visible Dogs
 * collection. Create, edit and delete results change items in place instead of reloading the list.
 * Selection state lives on each item and is relayed through WeakReferenceMessenger on
 * MessageToken.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.Services.Client;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.Views.Shared;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.Domain.Sorts.Client;
using Lanrobex.Domain.Sorts.Dog;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.Domain.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Services;
using Lanrobex.Domain.Models;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Views.Dogs.List;
using Lanrobex.App.Views.Dogs.InsertUpdate;
using Lanrobex.App.Converters;
using Microsoft.Maui.Controls;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Helpers;
using Lanrobex.App.ViewModels.ReferenceData;
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.ViewModels.Dogs.List;

public class DogsViewModel : ViewModelBase
{
    #region Fields
    private string title;
    /// <summary>
    /// Baseline filter that leaves out deleted and disabled dogs. IsFiltered compares against it,
    /// and the constructor and ClearFilterCommand assign clones of it, so editing Filter never
    /// changes this instance.
    /// </summary>
    private readonly DogFilter defaultFilter;
    /// <summary>
    /// One-slot gate, so only one SearchAndFilterAsync run rebuilds or replaces the lists at a
    /// time; later calls wait their turn.
    /// </summary>
    private readonly SemaphoreSlim searchGate = new(1, 1);
    private DogFilter filter;
    private ObservableCollection<FilterPillViewModel> filterPills;
    private string searchText;

    /// <summary>
    /// Dogs matching Filter before the search text is applied. Dogs holds a subset of these same
    /// instances, so a removal has to be made in both lists.
    /// </summary>
    List<DogItemViewModel> AllFilteredDogs;

    private ObservableCollection<DogItemViewModel> dogs;
    private SelectionMode selectionMode;

    #endregion

    /// <summary>
    /// Updated re-reads the dog and refills the existing item in place, so the item keeps its
    /// current position even if its name changed. Deleted removes the item from both lists. The
    /// lock flag is set to false here instead of being read from PremiumService.
    /// </summary>
    public async Task ApplyContentActionResultAsync(ContentActionEnum contentActionResult, DogItemViewModel dogItemViewModel)
    {
        if (contentActionResult == ContentActionEnum.Updated)
        {
            var dog = await DogService.FindAsync(dogItemViewModel.Id);
            var client = await ClientService.FindAsync(dog.ClientIdOwner);
            // If the owner can no longer be found, the dog is treated as deleted, and the block
            // below removes it.
            if (client == null) contentActionResult = ContentActionEnum.Deleted;
            else
            {
                var breed = dog.BreedId.HasValue ? await ReferenceDataService.FindBreedAsync(dog.BreedId.Value) : null;
                var breedSecondary = dog.BreedIdSecondary.HasValue ? await ReferenceDataService.FindBreedAsync(dog.BreedIdSecondary.Value) : null;

                // The dog's current level and that level's image are read without null checks, so
                // both must exist for the dog.
                var dogLevel = await DogService.FindDogLevelAsync(dog.CurrentDogLevelId);
                var level = await OrganisationDataService.FindLevelAsync(dogLevel.LevelId);
                var levelImage = await OrganisationDataService.FindOrganisationImageAsync(level.OrganisationImageId);
                var dogPhoto = dog.OrganisationImageIdPhoto.HasValue ? await OrganisationDataService.FindOrganisationImageAsync(dog.OrganisationImageIdPhoto) : null;

                var isLocked = false;
                
                FillItemViewModel(dogItemViewModel, dog, breed, breedSecondary, client, level, levelImage, dogPhoto, isLocked);

            }
        }
        if (contentActionResult == ContentActionEnum.Deleted)
        {
            AllFilteredDogs.Remove(dogItemViewModel);
            Dogs.Remove(dogItemViewModel);
            // Collection.Remove does not run the Dogs setter, so DogCount has to be raised here by
            // hand.
            OnPropertyChanged(nameof(DogCount));
        }
    }

    /// <summary>
    /// Loads the newly created dog and inserts it into both lists in name order, whatever the
    /// current filter or search text. If the owner is not found, an empty, unfilled item is
    /// returned and nothing is inserted.
    /// </summary>
    private async Task<DogItemViewModel> ApplyInsertActionResultAsync(Guid dogId)
    {
        var dogItemViewModel = new DogItemViewModel();
        var dog = await DogService.FindAsync(dogId);
        var client = await ClientService.FindAsync(dog.ClientIdOwner);
        if (client != null)
        {
            var breed = dog.BreedId.HasValue ? await ReferenceDataService.FindBreedAsync(dog.BreedId.Value) : null;
            var breedSecondary = dog.BreedIdSecondary.HasValue ? await ReferenceDataService.FindBreedAsync(dog.BreedIdSecondary.Value) : null;

            var dogLevel = await DogService.FindDogLevelAsync(dog.CurrentDogLevelId);
            var level = await OrganisationDataService.FindLevelAsync(dogLevel.LevelId);
            var levelImage = await OrganisationDataService.FindOrganisationImageAsync(level.OrganisationImageId);
            var dogPhoto = dog.OrganisationImageIdPhoto.HasValue ? await OrganisationDataService.FindOrganisationImageAsync(dog.OrganisationImageIdPhoto) : null;

            var isLocked = (await PremiumService.GetLockedDogsAsync()).IsLocked(dogId);

            FillItemViewModel(dogItemViewModel, dog, breed, breedSecondary, client, level, levelImage, dogPhoto, isLocked);
            
            // Culture-aware name comparison, so inserted items land in the same name order the
            // lists are kept in.
            Comparison<DogItemViewModel> comparison = (x, y) => x.Name.CompareTo(y.Name);

            AllFilteredDogs.InsertSorted(dogItemViewModel, comparison);
            Dogs.InsertSorted(dogItemViewModel, comparison);
            OnPropertyChanged(nameof(DogCount));
        }
        return dogItemViewModel;
    }

    public string Title
    {
        get { return title; }
        set { SetProperty(ref title, value); }
    }

    public DogFilter Filter
    {
        get { return filter; }
        set
        {
            // IsFiltered and IsSearchedOrFiltered are derived from filter, so they are raised
            // after every assignment.
            SetProperty(ref filter, value);
            OnPropertyChanged(nameof(IsFiltered));
            OnPropertyChanged(nameof(IsSearchedOrFiltered));
        }
    }
    public ObservableCollection<FilterPillViewModel> FilterPills
    {
        get { return filterPills; }
        set { SetProperty(ref filterPills, value); }
    }

    /// <summary>
    /// True when Filter differs from the default filter according to DogFilter.Equals.
    /// </summary>
    public bool IsFiltered => !filter.Equals(defaultFilter);
    public bool IsSearchedOrFiltered => (!string.IsNullOrEmpty(SearchText)) || !filter.Equals(defaultFilter);

    /// <summary>
    /// Each read of this property builds a new command. If the page closes with OK but no dog id,
    /// UnexpectedResultException is thrown and handed to ExceptionService like any other failure.
    /// On success, the view gets a message to scroll to the new item.
    /// </summary>
    public ICommand CreateDogCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var createDogPage = new CreateDogPage();
            if (await NavigationService.PushWithResultAsync(createDogPage, true) == OKCancelEnum.OK)
            {
                if (!createDogPage.ViewModel.DogIdResult.HasValue) throw new UnexpectedResultException("No dogId result found.");
                var dogItemViewModel = await ApplyInsertActionResultAsync(createDogPage.ViewModel.DogIdResult.Value);
                WeakReferenceMessenger.Default.Send(new ScrollToDogItemMessage(dogItemViewModel), MessageToken);
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// The filter editor starts from both the default and the current filter. Only an OK result
    /// with a different filter triggers a search, and that search is a full rebuild because the
    /// filter is applied in the DogService query.
    /// </summary>
    public ICommand ShowFilterCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            var filterViewModel = new DogFilterViewModel();
            await filterViewModel.InitializeAsync(defaultFilter, Filter);

            var filterView = new DogFilterView(filterViewModel);
            var popupFilterPage = new _PopupFilterPage(filterView);
            var modalResult = await DialogService.ShowModalFilterPageAsync(popupFilterPage);

            if (modalResult == OKCancelEnum.OK)
            {
                var filter = await filterViewModel.GetFilterAsync();
                if (!filter.Equals(Filter))
                {
                    Filter = filter;
                    await SearchAndFilterAsync(true);
                }
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            // SearchAndFilterAsync also clears IsBusy when it finishes. This finally block covers
            // a cancelled dialog and the failure paths.
            IsBusy = false;
        }
    });


    public ICommand ClearSelectionCommand => new AsyncRelayCommand(() => SelectAllItems(false));
    public ICommand SelectAllCommand => new AsyncRelayCommand(() => SelectAllItems(true));

    /// <summary>
    /// The selection handler is unregistered while the flags are set, so per-item selection
    /// messages sent during the loop are not handled. RaiseSelectionChanged then runs once, and
    /// only if at least one flag actually changed. Example: three dogs with one selected, SelectAll
    /// gives changed = true, all three selected, and Multiple mode.
    /// </summary>
    private Task SelectAllItems(bool select)
    {
        UnsubscribeSelectionChanged();
        var changed = Dogs.Any(dog => dog.IsSelected != select);
        Dogs.ForEach(dog => dog.IsSelected = select);
        SelectionMode = select ? SelectionMode.Multiple : SelectionMode.None;
        SubscribeSelectionChanged();
        if (changed) RaiseSelectionChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Resets both the filter and the search text, then rebuilds, because the filter change has to
    /// reach the database query.
    /// </summary>
    public ICommand ClearFilterCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Filter = defaultFilter.Clone() as DogFilter;
            SearchText = string.Empty;
            await SearchAndFilterAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    #region Search

    public string SearchText
    {
        get { return searchText; }
        set
        {
            // Setting the text does not search; SearchCommand does, and it reads this property.
            SetProperty(ref searchText, value);
            OnPropertyChanged(nameof(IsSearchedOrFiltered));
        }
    }

    /// <summary>
    /// The command parameter is ignored and the SearchText property is used. No rebuild is needed,
    /// because only the in-memory AllFilteredDogs is searched again.
    /// </summary>
    public ICommand SearchCommand => new AsyncRelayCommand<string>(async (searchText) =>
    {
        try
        {
            await SearchAndFilterAsync(false);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    #endregion

    public ObservableCollection<DogItemViewModel> Dogs
    {
        get { return dogs; }
        set
        {
            // The whole collection is replaced on each search, so DogCount is raised together with
            // Dogs.
            SetProperty(ref dogs, value);
            OnPropertyChanged(nameof(DogCount));
        }
    }

    /// <summary>
    /// Counts only the visible, searched dogs, not AllFilteredDogs.
    /// </summary>
    public int DogCount => Dogs.Count;

    public int SelectedDogsCount => Dogs.Count(dog => dog.IsSelected);
    /// <summary>
    /// Returns a snapshot list; a later change to a selection does not change a list that was
    /// already returned.
    /// </summary>
    public ReadOnlyCollection<DogItemViewModel> SelectedDogs => Dogs.Where(dog => dog.IsSelected).ToList().AsReadOnly();

    /// <summary>
    /// Offered only in multiple-selection mode, and only while at least one visible dog is
    /// unselected.
    /// </summary>
    public bool IsSelectAllAvailable
    {
        get
        {
            if (SelectionMode == SelectionMode.Multiple)
            {
                return Dogs.Any(dog => !dog.IsSelected);
            }
            return false;
        }
    }

    public SelectionMode SelectionMode
    {
        get
        {
            return selectionMode;
        }
        set
        {
            // The message is sent only when SetProperty reports a real change, so setting the same
            // mode again sends nothing.
            if (SetProperty(ref selectionMode, value))
            {
                WeakReferenceMessenger.Default.Send(new SelectionModeChanged(value), MessageToken);
            }
        }
    }

    /// <summary>
    /// With no selection mode, a press asks the view to open the dog. In multiple mode, it toggles
    /// the item's selection. Any other mode does nothing.
    /// </summary>
    public ICommand OnItemPressCommand => new Command<DogItemViewModel>(item =>
    {
        if (SelectionMode == SelectionMode.None)
        {
            WeakReferenceMessenger.Default.Send(new DogItemClicked(item), MessageToken);
        }
        else if (SelectionMode == SelectionMode.Multiple)
        {
            item.IsSelected = !item.IsSelected;
        }
    });

    public DogsViewModel()
    {
        title = string.Empty;
        defaultFilter = new DogFilter() { IncludeDeleted = false, IncludeDisabled = false };
        AllFilteredDogs = new List<DogItemViewModel>();
        dogs = new ObservableCollection<DogItemViewModel>();
        // Fields that are not shown on the list item but are still searchable; SearchItems reports
        // the first match as "label : value".
        SearchEngineHiddenField = new SearchEngine<DogItemViewModel>(new List<SearchFieldAccessor<DogItemViewModel>>()
        {
            new SearchFieldAccessor<DogItemViewModel>(Resources_Strings.FieldLabel_Dogs_BehaviorComment, model => model.BehaviorComment),
            new SearchFieldAccessor<DogItemViewModel>(Resources_Strings.FieldLabel_Dogs_Breed, model => model.Breed?.Name),
            new SearchFieldAccessor<DogItemViewModel>(Resources_Strings.FieldLabel_Dogs_BreedSecondary, model => model.BreedSecondary?.Name),
            new SearchFieldAccessor<DogItemViewModel>(Resources_Strings.FieldLabel_Dogs_GeneralComment, model => model.GeneralComment),
            new SearchFieldAccessor<DogItemViewModel>(Resources_Strings.FieldLabel_Dogs_VeterinaryName, model => model.VeterinaryName),
        });
        
        Filter = defaultFilter.Clone() as DogFilter;
        // Registration is needed so that selection changes on items reach RaiseSelectionChanged.
        SubscribeSelectionChanged();
    }

    /// <summary>
    /// Syncs with the server first, so the full rebuild in InitializeAsync reads the synced data.
    /// </summary>
    public async Task ExecuteRefreshCommandAsync()
    {
        await SyncService.SyncWithServerAsync();
        await InitializeAsync();
    }
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            await SearchAndFilterAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            // IsInitialized is set even when loading failed, after ExceptionService has handled
            // the error.
            IsInitialized = true;
        }

    }


    private void UnsubscribeSelectionChanged()
    {
        WeakReferenceMessenger.Default.Unregister<DogItemSelectedChanged>(this);
    }

    private void SubscribeSelectionChanged()
    {
        WeakReferenceMessenger.Default.Register<DogItemSelectedChanged>(this, (r, message) =>
        {
            var item = message.Value;
            // Messages from items that are not in the visible list, such as items from another
            // list, are ignored.
            if (Dogs.Contains(item))
            {
                RaiseSelectionChanged();
            }
        });
    }

    /// <summary>
    /// Sends the view a message and refreshes every property that depends on the items' IsSelected
    /// flags.
    /// </summary>
    private void RaiseSelectionChanged()
    {
        WeakReferenceMessenger.Default.Send(new SelectionChanged(), MessageToken);
        OnPropertyChanged(nameof(SelectedDogs));
        OnPropertyChanged(nameof(SelectedDogsCount));
        OnPropertyChanged(nameof(IsSelectAllAvailable));
    }

    /// <summary>
    /// Loads everything in batches instead of one dog at a time: dogs in name order from the
    /// filter, all breeds, non-deleted clients, and the levels and images referenced by the dogs.
    /// Dogs whose owner is not among the non-deleted clients are skipped. Level, level image and
    /// photo lookups use First, so a missing referenced entity throws InvalidOperationException. A
    /// missing breed only becomes null.
    /// </summary>
    private async Task<List<DogItemViewModel>> BuildAllDogsViewModelAsync()
    {
        var allFilteredDogs = new List<DogItemViewModel>();

        var dogEntities = await DogService.GetAllAsync(Filter, DogSortEnum.NameAsc);
        var breeds= await ReferenceDataService.GetAllBreedsAsync();
        var clients = await ClientService.GetAllAsync(new ClientFilter() { IncludeDeleted = false }, ClientSortEnum.LastNameFirstName);
        
        var dogLevels = await DogService.FindAllDogLevelAsync(dogEntities.Select(dog => dog.CurrentDogLevelId));
        // Level ids are de-duplicated because several dogs can share a level. Dog level ids are
        // one per dog.
        var levels = await OrganisationDataService.FindAllLevelsAsync(dogLevels.Select(dogLevel => dogLevel.LevelId).Distinct());
        var levelOrganisationImages = await OrganisationDataService.FindAllOrganisationImagesAsync(levels.Select(level => level.OrganisationImageId).Distinct());
        var dogPhotos = await OrganisationDataService.FindAllOrganisationImagesAsync(from dog in dogEntities
                                                                                     where dog.OrganisationImageIdPhoto.HasValue
                                                                                     select dog.OrganisationImageIdPhoto.Value);

        var lockedDogs = await PremiumService.GetLockedDogsAsync();

        foreach (var dogEntity in dogEntities) 
        {
            var client = clients.FirstOrDefault(client => client.Id == dogEntity.ClientIdOwner);
            

            if (client != null)
            {
                var dogLevelEntity = dogLevels.First(dogLevel => dogLevel.Id == dogEntity.CurrentDogLevelId);
                var levelEntity = levels.First(level => level.Id == dogLevelEntity.LevelId);
                var levelOrganisationImageEntity = levelOrganisationImages.First(organisationImage => organisationImage.Id == levelEntity.OrganisationImageId);
                var dogPhotoEntity = dogEntity.OrganisationImageIdPhoto.HasValue ? dogPhotos.First(organisationImage => organisationImage.Id == dogEntity.OrganisationImageIdPhoto.Value) : null;

                var dogItemViewModel = new DogItemViewModel();
                FillItemViewModel(
                    dogItemViewModel,
                    dogEntity,
                    dogEntity.BreedId.HasValue ? breeds.FirstOrDefault(breed => breed.Id == dogEntity.BreedId.Value) : null,
                    dogEntity.BreedIdSecondary.HasValue ? breeds.FirstOrDefault(breed => breed.Id == dogEntity.BreedIdSecondary.Value) : null,
                    client,
                    levelEntity,
                    levelOrganisationImageEntity,
                    dogPhotoEntity,
                    lockedDogs.IsLocked(dogEntity.Id)
                    );

                allFilteredDogs.Add(dogItemViewModel);
            }
        }
        return allFilteredDogs;
    }

    /// <summary>
    /// Copies the entity values onto the item and resets SearchMatch and IsSelected, so a refilled
    /// item starts unselected and without a search match. IsPending is true when either an insert
    /// or an update is still waiting.
    /// </summary>
    private static void FillItemViewModel(DogItemViewModel viewModel, DogEntity dogEntity, BreedEntity? breedEntity, BreedEntity? breedSecondaryEntity, ClientEntity clientEntity, LevelEntity level, OrganisationImageEntity levelImage, OrganisationImageEntity? dogPhoto, bool isLocked)
    {
        viewModel.Id = dogEntity.Id;
        viewModel.IsEnabled = dogEntity.IsEnabled;
        viewModel.AggressiveConspecific = dogEntity.AggressiveConspecific;
        viewModel.AggressiveHuman = dogEntity.AggressiveHuman;
        viewModel.Reactive = dogEntity.Reactive;
        viewModel.BehaviorComment = dogEntity.BehaviorComment;
        viewModel.BirthDate = dogEntity.BirthDate;
        viewModel.Breed = BreedViewModel.ConvertFrom(breedEntity);
        viewModel.BreedSecondary = BreedViewModel.ConvertFrom(breedSecondaryEntity);
        viewModel.ClientOwnerFullName = DisplayHelper.GetFullName(clientEntity.FirstName, clientEntity.LastName);
        viewModel.Fearful = dogEntity.Fearful;
        viewModel.GenderEnum = dogEntity.GenderEnum;
        viewModel.GeneralComment = dogEntity.GeneralComment;
        viewModel.IsNeutered = dogEntity.IsNeutered;
        viewModel.LicenseChecked = dogEntity.LicenseChecked;
        viewModel.Name = dogEntity.Name;
        viewModel.VaccineChecked = dogEntity.VaccineChecked;
        viewModel.VeterinaryName = dogEntity.VeterinaryName;
        viewModel.WorkWithMuzzle = dogEntity.WorkWithMuzzle;
        viewModel.SearchMatch = string.Empty;
        viewModel.IsPending = dogEntity.HasPendingUpdate || dogEntity.HasPendingInsert;

        viewModel.LevelName = level?.Name;
        viewModel.LevelImageSource = ImageHelper.Base64ToImageSource(levelImage?.ImageBase64);

        // The avatar gets a null image when the dog has no photo, along with an acronym taken from
        // the dog's name.
        viewModel.AvatarItemViewModel = new Shared.AvatarItemViewModel(ImageHelper.Base64ToImageSource(dogPhoto?.ImageBase64), dogEntity.Name.GetAvatarAcronym(), dogEntity.IsEnabled);

        viewModel.IsSelected = false;
        viewModel.IsLocked = isLocked;
    }

    /// <summary>
    /// Runs on the thread pool and waits for searchGate, so overlapping calls run one after
    /// another. A failure still releases the gate in finally and then reaches the caller through
    /// the returned task.
    /// </summary>
    private Task SearchAndFilterAsync(bool rebuildFilteredDogList)
    {
        return Task.Run(async () =>
        {
            await searchGate.WaitAsync();
            IsBusy = true;
            await Task.Delay(1);
            try
            {
                if (rebuildFilteredDogList)
                {
                    AllFilteredDogs = await BuildAllDogsViewModelAsync();
                }

                var searchedAndFilteredDogs = SearchItems(AllFilteredDogs);

                // A new collection is assigned instead of editing the old one, so the Dogs setter
                // raises Dogs and DogCount.
                Dogs = new ObservableCollection<DogItemViewModel>(searchedAndFilteredDogs);
            }
            finally
            {
                searchGate.Release();
                IsBusy = false;
            }
        });
    }


    #region Search engine


    SearchEngine<DogItemViewModel> SearchEngineHiddenField;

    /// <summary>
    /// Each item's Name, ClientOwnerFullName and LevelName are rewritten in place with the
    /// highlighting for the current text, including items that end up filtered out. An item is kept
    /// when the text is empty, when any of those three fields contains the text, or when a hidden
    /// field matches. SearchMatch is replaced on every pass, including with null when no hidden
    /// field matches.
    /// </summary>
    private IEnumerable<DogItemViewModel> SearchItems(IEnumerable<DogItemViewModel> models)
    {
        var newModels = new List<DogItemViewModel>();
        foreach (var model in models)
        {
            model.Name = model.Name.ReplaceHighlight(SearchText, out var nameContainsHighlight);
            model.ClientOwnerFullName = model.ClientOwnerFullName.ReplaceHighlight(SearchText, out var clientOwnerFullNameContainsHighlight);
            model.LevelName = model.LevelName.ReplaceHighlight(SearchText, out var levelNameContainsHighlight);

            var match = SearchEngineHiddenField.SearchFirst(model, SearchText);

            string? highlightMatch = null;
            if (match != null) highlightMatch = $"{match.Label} : {match.ValueAsString.ReplaceHighlight(SearchText, out var matchValueAsStringContainsHighlight)}";
            model.SearchMatch = highlightMatch;

            if (
                string.IsNullOrEmpty(SearchText) ||
                nameContainsHighlight ||
                clientOwnerFullNameContainsHighlight ||
                levelNameContainsHighlight ||
                match != null
                )
                newModels.Add(model);
        }
        return newModels;
    }

    #endregion
}
