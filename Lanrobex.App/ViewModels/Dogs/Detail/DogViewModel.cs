/*
 * Backs the dog detail screen. InitializeAsync loads the dog, its current level, the level image,
 * the dog photo, breeds, the owner client, field visibility and recent reservations from local
 * services, and throws ApplicationDataException when a required record is missing. The commands
 * open confirm dialogs, an edit page and popups, and after each successful change they set
 * ContentActionResult to Updated or Deleted. SaveAsync writes back only the vaccine, license and
 * current-level fields. IsInitialized gates the automatic saves fired by the two checkbox
 * properties, so toggles persist only after InitializeAsync has finished.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.ReferenceData;
using Lanrobex.App.ViewModels.Reservations.List;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Detail;
using Lanrobex.App.Views.Dogs.Detail;
using Lanrobex.App.Views.Dogs.InsertUpdate;
using Lanrobex.App.Views.Reservations.List;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Resources_Strings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.App.ViewModels.Dogs.Detail;

public class DogViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Upper bound on the reservations shown in LastReservations. It is passed to
    /// BuildReservationItemViewModelListAsync during initialization.
    /// </summary>
    public const int MaxReservationCount = 8;

    private AvatarItemViewModel dogAvatarItemViewModel;
    public AvatarItemViewModel DogAvatarItemViewModel
    {
        get => dogAvatarItemViewModel;
        set => SetProperty(ref dogAvatarItemViewModel, value);
    }

    private ImageSource clientOwnerPhotoImageSource;
    public ImageSource ClientOwnerPhotoImageSource
    {
        get => clientOwnerPhotoImageSource;
        set => SetProperty(ref clientOwnerPhotoImageSource, value);
    }
    private string clientOwnerFullName;
    public string ClientOwnerFullName
    {
        get => clientOwnerFullName;
        set => SetProperty(ref clientOwnerFullName, value);
    }
    private string clientOwnerEmail;
    public string ClientOwnerEmail
    {
        get => clientOwnerEmail;
        set => SetProperty(ref clientOwnerEmail, value);
    }
    private string clientOwnerPhone1;
    public string ClientOwnerPhone1
    {
        get => clientOwnerPhone1;
        set => SetProperty(ref clientOwnerPhone1, value);
    }
    private string clientOwnerPhone2;
    public string ClientOwnerPhone2
    {
        get => clientOwnerPhone2;
        set => SetProperty(ref clientOwnerPhone2, value);
    }

    private bool aggressiveConspecific;
    public bool AggressiveConspecific
    {
        get => aggressiveConspecific;
        set => SetProperty(ref aggressiveConspecific, value);
    }
    private bool aggressiveHuman;
    public bool AggressiveHuman
    {
        get => aggressiveHuman;
        set => SetProperty(ref aggressiveHuman, value);
    }
    private bool reactive;
    public bool Reactive
    {
        get => reactive;
        set => SetProperty(ref reactive, value);
    }
    private BreedViewModel breed;
    public BreedViewModel Breed
    {
        get => breed;
        set => SetProperty(ref breed, value);
    }
    private BreedViewModel breedSecondary;
    public BreedViewModel BreedSecondary
    {
        get => breedSecondary;
        set => SetProperty(ref breedSecondary, value);
    }
    private Guid clientIdOwner;
    public Guid ClientIdOwner
    {
        get => clientIdOwner;
        set => SetProperty(ref clientIdOwner, value);
    }
    private bool fearful;
    public bool Fearful
    {
        get => fearful;
        set => SetProperty(ref fearful, value);
    }
    private bool workWithMuzzle;
    public bool WorkWithMuzzle
    {
        get => workWithMuzzle;
        set => SetProperty(ref workWithMuzzle, value);
    }
    private GenderEnum? genderEnum;
    public GenderEnum? GenderEnum
    {
        get => genderEnum;
        set => SetProperty(ref genderEnum, value);
    }
    private bool? isNeutered;
    public bool? IsNeutered
    {
        get => isNeutered;
        set => SetProperty(ref isNeutered, value);
    }
    /// <summary>
    /// Backs a checkbox whose change persists immediately through SaveAsync, unlike most other
    /// properties here.
    /// </summary>
    private bool licenseChecked;
    public bool LicenseChecked
    {
        get => licenseChecked;
        set
        {
            // SetProperty returns true only when the value actually changes, so assigning the same
            // value does not save. The save is fire-and-forget: its task is discarded, so an
            // exception it throws is not observed by this setter.
            if (SetProperty(ref licenseChecked, value) && IsInitialized)
            {
                // Save
                _ = SaveAsync();
            }
        }
    }
    private bool vaccineChecked;
    public bool VaccineChecked
    {
        get => vaccineChecked;
        set
        {
            // Same rule as LicenseChecked: a real change after initialization starts a discarded
            // SaveAsync task.
            if (SetProperty(ref vaccineChecked, value) && IsInitialized)
            {
                // Save
                _ = SaveAsync();
            }
        }
    }
    private string name;
    public string Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }
    private string veterinaryName;
    public string VeterinaryName
    {
        get => veterinaryName;
        set => SetProperty(ref veterinaryName, value);
    }
    private string generalComment;
    public string GeneralComment
    {
        get => generalComment;
        set => SetProperty(ref generalComment, value);
    }
    private string behaviorComment;
    public string BehaviorComment
    {
        get => behaviorComment;
        set => SetProperty(ref behaviorComment, value);
    }

    private bool isVisible_LicenseChecked;
    public bool IsVisible_LicenseChecked
    {
        get => isVisible_LicenseChecked;
        set => SetProperty(ref isVisible_LicenseChecked, value);
    }
    private bool isVisible_VaccineChecked;
    public bool IsVisible_VaccineChecked
    {
        get => isVisible_VaccineChecked;
        set => SetProperty(ref isVisible_VaccineChecked, value);
    }
    /// <summary>
    /// Computed on each read from birthDate and GenderEnum. It has no backing field, so the
    /// BirthDate setter raises its notification explicitly.
    /// </summary>
    public string AgeString
    {
        get => DisplayHelper.GetAgeString(birthDate, GenderEnum);
    }
    private DateTime? birthDate;
    public DateTime? BirthDate
    {
        get => birthDate;
        set
        {
            // The AgeString notification follows even when SetProperty finds the value unchanged.
            SetProperty(ref birthDate, value);
            // Also update AgeString
            OnPropertyChanged(nameof(AgeString));
        }
    }

    /// <summary>
    /// Starts true, so an archive-related binding shows the enabled state until InitializeAsync
    /// copies the stored flag.
    /// </summary>
    private bool isEnabled = true;
    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }

    /// <summary>
    /// Set only by InitializeAsync. Every save, archive and delete call uses it to find the dog.
    /// </summary>
    public Guid DogId { get; private set; }
    /// <summary>
    /// Written back to the dog by SaveAsync. AddOrEditDogLevelAsync replaces it after inserting a
    /// new level, so the dog then points at that level.
    /// </summary>
    public Guid CurrentDogLevelId { get; private set; }

    private ImageSource levelImageSource;
    public ImageSource LevelImageSource
    {
        get => levelImageSource;
        set => SetProperty(ref levelImageSource, value);
    }

    private string levelName;
    public string LevelName
    {
        get => levelName;
        set => SetProperty(ref levelName, value);
    }

    private DateTime obtainedLevelDate;
    public DateTime ObtainedLevelDate
    {
        get => obtainedLevelDate;
        set => SetProperty(ref obtainedLevelDate, value);
    }

    /// <summary>
    /// Starts as an empty collection so bindings never see null before initialization.
    /// InitializeAsync replaces it as a whole rather than editing it in place.
    /// </summary>
    private ObservableCollection<ReservationItemViewModel> lastReservations = new ObservableCollection<ReservationItemViewModel>();
    public ObservableCollection<ReservationItemViewModel> LastReservations
    {
        get => lastReservations;
        set => SetProperty(ref lastReservations, value);
    }
    #endregion

    #region Result properties
    /// <summary>
    /// Starts Unchanged. A successful save, archive, edit, level change or owner update sets it to
    /// Updated, and a delete (of the dog or of its owner from ClientPage) sets it to Deleted.
    /// </summary>
    public ContentActionEnum ContentActionResult { get; private set; } = ContentActionEnum.Unchanged;
    #endregion

    public DogViewModel()
    {
    }

    #region Initialize

    /// <summary>
    /// Lookups run as a chain: dog, then its current DogLevel by entity.CurrentDogLevelId, then the
    /// Level, then that level's image. A missing link throws before any property is assigned.
    /// IsBusy covers the whole load. ModifyCommand calls this again to reload after an edit.
    /// </summary>
    public async Task InitializeAsync(Guid dogId)
    {
        IsBusy = true;

        try
        {
            // Load Dog from local db
            DogEntity entity = await DogService.FindAsync(dogId);
            if (entity == null)
            {
                throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local dog found with Id='{dogId}'");
            }

            // Load current level
            DogLevelEntity currentDogLevel = await DogService.FindDogLevelAsync(entity.CurrentDogLevelId);
            if (currentDogLevel == null)
            {
                throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local dogLevel found with Id='{entity.CurrentDogLevelId}'");
            }

            LevelEntity currentLevel = await OrganisationDataService.FindLevelAsync(currentDogLevel.LevelId);
            if (currentLevel == null)
            {
                throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local level found with Id='{currentDogLevel.LevelId}'");
            }
            // Get level image
            OrganisationImageEntity currentLevelImage = await OrganisationDataService.FindOrganisationImageAsync(currentLevel.OrganisationImageId);
            if (currentLevelImage == null)
            {
                throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local OrganisationImage for level found with Id='{currentLevel.OrganisationImageId}'");
            }

            // Get dog photo
            OrganisationImageEntity currentDogPhoto = await OrganisationDataService.FindOrganisationImageAsync(entity.OrganisationImageIdPhoto);
            if (entity.OrganisationImageIdPhoto != null && currentLevelImage == null)
            {
                throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local OrganisationImage for dog photo found with Id='{entity.OrganisationImageIdPhoto}'");
            }

            // Fill Dog info
            DogId = dogId;
            CurrentDogLevelId = currentDogLevel.Id;
            AggressiveConspecific = entity.AggressiveConspecific;
            AggressiveHuman = entity.AggressiveHuman;
            Reactive = entity.Reactive;
            BirthDate = entity.BirthDate;
            // The breed service is queried only when an id is present; otherwise the breed becomes
            // null.
            Breed = entity.BreedId.HasValue ? BreedViewModel.ConvertFrom(await ReferenceDataService.FindBreedAsync(entity.BreedId.Value)) : null;
            BreedSecondary = entity.BreedIdSecondary.HasValue ? BreedViewModel.ConvertFrom(await ReferenceDataService.FindBreedAsync(entity.BreedIdSecondary.Value)) : null;
            Fearful = entity.Fearful;
            WorkWithMuzzle = entity.WorkWithMuzzle;
            GenderEnum = entity.GenderEnum;
            IsNeutered = entity.IsNeutered;
            LicenseChecked = entity.LicenseChecked;
            Name = entity.Name;
            VaccineChecked = entity.VaccineChecked;
            GeneralComment = entity.GeneralComment;
            BehaviorComment = entity.BehaviorComment;
            VeterinaryName = entity.VeterinaryName;
            // Avatar text comes from the dog's name, and the entity's enabled flag is passed along
            // with the photo.
            DogAvatarItemViewModel = new AvatarItemViewModel(ImageHelper.Base64ToImageSource(currentDogPhoto?.ImageBase64), TextHelper.GetAvatarAcronym(entity.Name), entity.IsEnabled);
            // Fill level info
            LevelImageSource = ImageHelper.Base64ToImageSource(currentLevelImage.ImageBase64);
            LevelName = currentLevel.Name;
            ObtainedLevelDate = currentDogLevel.ObtainedDate;
            IsEnabled = entity.IsEnabled;
            // Must be set before InitializeClientAsync, which reads ClientIdOwner to find the
            // owner.
            ClientIdOwner = entity.ClientIdOwner;

            await InitializeClientAsync();

            // Field configuration
            var fieldConfigurationList = await ConfigurationService.GetAllOrganisationFieldConfigurationsByTableNameAsync("Dogs");
            IsVisible_LicenseChecked = ConfigurationService.IsFieldVisible(fieldConfigurationList, nameof(entity.LicenseChecked));
            IsVisible_VaccineChecked = ConfigurationService.IsFieldVisible(fieldConfigurationList, nameof(entity.VaccineChecked));

            // Last reservations
            var lastReservationList = await PopupReservationHistoryViewModel.BuildReservationItemViewModelListAsync(clientIdOwner, dogId, MaxReservationCount);
            LastReservations = new ObservableCollection<ReservationItemViewModel>(lastReservationList);
        }
        finally
        {
            IsBusy = false;
            // Runs even when a lookup throws, so IsBusy is cleared and checkbox auto-save is
            // enabled whether or not the load succeeded.
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Fills only the owner fields. It throws ApplicationDataException when the client is missing.
    /// ClientClickedCommand reuses it to refresh the owner after ClientPage reports an update.
    /// </summary>
    private async Task InitializeClientAsync()
    {
        // Load owner as client from local db
        ClientEntity clientEntity = await ClientService.FindAsync(ClientIdOwner);
        if (clientEntity == null)
        {
            throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local client found with Id='{ClientIdOwner}'");
        }
        // Fill Client title
        await MembershipService.IsProspectAsync(clientEntity.Id);
        ClientOwnerFullName = DisplayHelper.GetFullName(clientEntity.FirstName, clientEntity.LastName, clientEntity.CivilityEnum);
        // A fixed client image resource is used, not a photo stored on the client entity.
        ClientOwnerPhotoImageSource = ResourceHelper.GetClientImageSource();
        ClientOwnerEmail = clientEntity.Email;
        ClientOwnerPhone1 = clientEntity.Phone1;
        ClientOwnerPhone2 = clientEntity.Phone2;
    }

    #endregion

    #region Save

    /// <summary>
    /// Reloads the dog from the local store and overwrites only three fields, so other stored
    /// values stay as they are. HasPendingUpdate flags the record as changed locally. Callers are
    /// the two checkbox setters and the insert path of AddOrEditDogLevelAsync. It throws when DogId
    /// has no stored dog.
    /// </summary>
    public async Task SaveAsync()
    {
        DogEntity entity = await DogService.FindAsync(DogId);
        if (entity == null)
        {
            throw new Application.Exceptions.ApplicationDataException($"Invalid data : No local dog found with Id='{DogId}'");
        }
        // Set properties
        entity.VaccineChecked = VaccineChecked;
        entity.LicenseChecked = LicenseChecked;
        entity.CurrentDogLevelId = CurrentDogLevelId;
        entity.HasPendingUpdate = true;

        await DogService.SaveAsync(entity);

        // Set after the store call returns, so a failed save leaves the previous result.
        ContentActionResult = ContentActionEnum.Updated;
        // Show snack bar : Saved
        DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
    }

    /// <summary>
    /// The snack bar is optional because the insert path follows with SaveAsync, which shows its
    /// own, so an insert shows one snack bar instead of two.
    /// </summary>
    private async Task SaveDogLevelAsync(DogLevelEntity dogLevelEntity, bool showSnackBarSaved)
    {
        await DogService.SaveDogLevelAsync(dogLevelEntity);

        ContentActionResult = ContentActionEnum.Updated;
        if (showSnackBarSaved)
        {
            // Show snack bar : Saved
            DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
        }
    }

    #endregion

    #region Commands

    /// <summary>
    /// The dialog wording depends on the current state: archive when enabled, unarchive when
    /// disabled. Both cases then flip the same flag.
    /// </summary>
    public ICommand ArchiveUnarchiveCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            OKCancelEnum result;
            if (IsEnabled)
            {
                result = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Dog_ConfirmDisableTitle, Resources_Strings.Dog_ConfirmDisableMessage, null, null, Resources_Strings.Generic_Archive, Resources_Strings.Generic_Cancel, okStyleEnum: Domain.Enum.ButtonStyleEnum.Secondary, imageSource: ResourceHelper.GetImageSource("archive.png"));
            }
            else
            {
                result = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Dog_ConfirmEnableTitle, Resources_Strings.Dog_ConfirmEnableMessage, null, null, Resources_Strings.Generic_Unachive, Resources_Strings.Generic_Cancel, okStyleEnum: Domain.Enum.ButtonStyleEnum.Secondary, imageSource: ResourceHelper.GetImageSource("archive_undo.png"));
            }
            if (result != Domain.Enum.OKCancelEnum.OK)
            {
                return;
            }
            // Sends the opposite of the current state. For example, IsEnabled true sends false,
            // and only after the service returns true is IsEnabled flipped to false.
            if (!await DogService.UpdateIsEnabledAsync(DogId, !IsEnabled))
            {
                // Show snack bar : Cannot disable
                DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled);
                return;
            }
            // A refused update returns earlier, leaving both ContentActionResult and IsEnabled
            // unchanged.
            ContentActionResult = ContentActionEnum.Updated;
            IsEnabled = !IsEnabled;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            if (await DialogService.ShowModalOkCancelAsync(Resources_Strings.Dog_ConfirmDeleteTitle, Resources_Strings.Dog_ConfirmDeleteMessage, null, null, Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel, okStyleEnum: Domain.Enum.ButtonStyleEnum.Normal, imageSource: ResourceHelper.GetImageSource("delete.png")) != Domain.Enum.OKCancelEnum.OK)
            {
                return;
            }
            // Delete with children
            if (!await DogService.DeleteWithChildrenAsync(DogId, true))
            {
                // Show snack bar : Cannot delete
                DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete);
                return;
            }
            // Set before popping so the result is already Deleted when the page leaves the
            // navigation stack.
            ContentActionResult = ContentActionEnum.Deleted;
            // Navigation.PopAsync
            await NavigationService.PopAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// EditDogPage returns an OKCancelEnum result. Only OK marks the dog Updated and reloads every
    /// displayed field through InitializeAsync; Cancel changes nothing.
    /// </summary>
    public ICommand ModifyCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Navigate to EditDogPage
            EditDogPage page = new EditDogPage(ClientIdOwner, DogId);
            var result = await NavigationService.PushWithResultAsync<OKCancelEnum>(page);
            if (result == OKCancelEnum.OK)
            {
                ContentActionResult = ContentActionEnum.Updated;
                await InitializeAsync(DogId);
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// ClientPage returns a ContentActionEnum. A deleted owner marks this dog Deleted too and
    /// closes the page. An updated owner refreshes only the owner fields. Any other result leaves
    /// the page as it is.
    /// </summary>
    public ICommand ClientClickedCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ClientPage page = new ClientPage(ClientIdOwner);
            var result = await NavigationService.PushWithResultAsync<ContentActionEnum>(page);
            if (result == ContentActionEnum.Deleted)
            {
                ContentActionResult = ContentActionEnum.Deleted;
                // Back
                await NavigationService.PopAsync(true);
                return;
            }
            if (result == ContentActionEnum.Updated)
            {
                // Refresh client data
                await InitializeClientAsync();

                ContentActionResult = ContentActionEnum.Updated;
                return;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// The popup's view model is fully initialized before the popup is built. The push is awaited,
    /// but the popup's closing is not.
    /// </summary>
    public ICommand ShowLevelHistoryCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            PopupDogLevelHistoryViewModel viewModel = new PopupDogLevelHistoryViewModel();
            await viewModel.InitializeAsync(DogId);
            _PopupDogLevelHistory popup = new _PopupDogLevelHistory(viewModel);

            // Open popup
            await NavigationService.PushPopupAsync(popup);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Passing null to AddOrEditDogLevelAsync opens the level popup in add mode. IsBusy stays set
    /// until the popup is closed and any saves finish.
    /// </summary>
    public ICommand AddLevelCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            await AddOrEditDogLevelAsync(null);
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

    /// <summary>
    /// A null dogLevelId means a new level; otherwise the popup edits that level. The method waits
    /// on PopupClosedTask, and only an OK result applies changes. The displayed level fields are
    /// updated first, then the DogLevel is saved. For an insert, the dog is also pointed at the new
    /// level and saved, which is why the level save omits its snack bar in that case.
    /// </summary>
    private async Task AddOrEditDogLevelAsync(Guid? dogLevelId)
    {
        PopupEditDogLevelViewModel viewModel = new PopupEditDogLevelViewModel();
        await viewModel.InitializeAsync(dogLevelId, DogId);
        _PopupEditDogLevel popup = new _PopupEditDogLevel(viewModel);

        // Open popup
        await NavigationService.PushPopupAsync(popup);
        // Wait for the popup to be closed
        if (await popup.PopupClosedTask == OKCancelEnum.OK)
        {
            // Both checks throw UnexpectedResultException before anything is displayed or saved,
            // so a popup closed with OK but without a level or date changes nothing.
            if (viewModel.ObtainedLevelDate.Value == null)
            {
                throw new UnexpectedResultException("Date obtained should have a value, but none was found");
            }
            if (viewModel.SelectedLevel == null)
            {
                throw new UnexpectedResultException("Selected level should have a value, but none was found");
            }
            // Update current level info
            LevelImageSource = viewModel.SelectedLevel.ImageSource;
            LevelName = viewModel.SelectedLevel.Value.Name;
            ObtainedLevelDate = viewModel.ObtainedLevelDate.Value.Value;

            // Save DogLevel
            var dogLevelEntity = await viewModel.GetDogLevelEntityAsync();
            await SaveDogLevelAsync(dogLevelEntity, showSnackBarSaved: !viewModel.IsInsert);
            // An edit leaves CurrentDogLevelId unchanged. Only a new level becomes the dog's
            // current level.
            if (viewModel.IsInsert)
            {
                // Save Dog
                CurrentDogLevelId = dogLevelEntity.Id;
                await SaveAsync();
            }
        }
    }

    /// <summary>
    /// Opens the reservation history for this owner and dog. IsBusy covers both loading the popup's
    /// view model and pushing the popup.
    /// </summary>
    public ICommand ShowReservationHistoryCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            PopupReservationHistoryViewModel viewModel = new PopupReservationHistoryViewModel();
            await viewModel.InitializeAsync(ClientIdOwner, DogId);
            _PopupReservationHistory popup = new _PopupReservationHistory(viewModel);

            // Open popup
            await NavigationService.PushPopupAsync(popup);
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

    #endregion
}
