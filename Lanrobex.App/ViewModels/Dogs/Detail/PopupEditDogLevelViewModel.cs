/*
 * Drives a popup that picks a level and an obtained date for a dog. InitializeAsync loads the
 * organisation's enabled, non-deleted levels with their images. When given a dog level id, it also
 * preselects that record's level and date. ModifyCommand or CancelCommand sets Result and closes
 * the popup. After OK, the caller reads GetDogLevelEntityAsync, which builds the entity to store
 * and keeps the existing record's id and flags on modification.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.Application.Interfaces.Services;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.ViewModels.Dogs.Detail;

/// <summary>
/// View model of _PopupEditDogLevel: assigns a new level to a dog, or modifies a level of its history.
/// </summary>
public class PopupEditDogLevelViewModel : ViewModelBase
{
    private Guid? dogLevelId;
    private Guid dogId;
    private DogLevelEntity existingDogLevel;

    private List<LevelCheckedItemViewModel> levels = [];
    private LevelCheckedItemViewModel selectedLevel;

    public List<LevelCheckedItemViewModel> Levels
    {
        get => levels;
        set => SetProperty(ref levels, value);
    }

    public LevelCheckedItemViewModel SelectedLevel
    {
        get => selectedLevel;
        set => SetProperty(ref selectedLevel, value);
    }

    public ValidatableObject<DateTime?> ObtainedLevelDate { get; } = new ValidatableObject<DateTime?>(DateTime.Today);

    public bool IsInsert => dogLevelId == null;

    public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;

    /// <summary>
    /// The enabled levels of the organisation, with their images.
    /// </summary>
    public static async Task<IEnumerable<LevelCheckedItemViewModel>> BuildLevelCheckedItemViewModelsAsync()
    {
        // Static and self-resolving, so it needs no instance. Each level costs one more awaited
        // image lookup, e.g. five levels mean six service calls in sequence.
        var organisationDataService = IoC.Resolve<IOrganisationDataService>();
        var levelEntities = await organisationDataService.GetAllLevelsAsync(new LevelFilter { IncludeDeleted = false, IncludeDisabled = false });

        var levelItems = new List<LevelCheckedItemViewModel>();
        foreach (var level in levelEntities)
        {
            var organisationImage = await organisationDataService.FindOrganisationImageAsync(level.OrganisationImageId);
            levelItems.Add(new LevelCheckedItemViewModel
            {
                ImageSource = ImageHelper.Base64ToImageSource(organisationImage?.ImageBase64),
                Text = level.Name,
                Value = level,
            });
        }

        return levelItems;
    }

    public async Task InitializeAsync(Guid? dogLevelId, Guid dogId)
    {
        this.dogLevelId = dogLevelId;
        this.dogId = dogId;

        IsBusy = true;
        try
        {
            Levels = (await BuildLevelCheckedItemViewModelsAsync()).ToList();

            if (dogLevelId.HasValue)
            {
                existingDogLevel = await DogService.FindDogLevelAsync(dogLevelId.Value);
                // Only enabled, non-deleted levels are listed, so a history record whose level was
                // filtered out leaves SelectedLevel null. ModifyCommand then refuses to close
                // until one is picked.
                SelectedLevel = Levels.FirstOrDefault(level => level.Value.Id == existingDogLevel?.LevelId);
                // If the record isn't found, the date becomes null and replaces the default of
                // today.
                ObtainedLevelDate.Value = existingDogLevel?.ObtainedDate;
            }

            // IsInsert depends on the id stored above, so its change is raised here.
            OnPropertyChanged(nameof(IsInsert));
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    public ICommand ModifyCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Both values are needed by GetDogLevelEntityAsync, which dereferences them without
            // checks.
            if (SelectedLevel == null || ObtainedLevelDate.Value == null)
            {
                DialogService.ShowSnackBar(Application.Resources.Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }

            // Result is set before the popup is popped, so it already holds OK once the popup is
            // gone.
            Result = OKCancelEnum.OK;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// The dog level to save: a new one on insert, the modified existing one otherwise.
    /// </summary>
    public Task<DogLevelEntity> GetDogLevelEntityAsync()
    {
        // On insert: a new id, enabled, not deleted, pending insert, created now. On modify: the
        // id, flags and creation date come from the loaded record, and HasPendingUpdate is true.
        // HasPendingInsert stays true only if it already was, e.g. a record with no pending insert
        // gives insert false and update true.
        var dogLevelEntity = new DogLevelEntity
        {
            Id = existingDogLevel?.Id ?? Guid.NewGuid(),
            DogId = dogId,
            LevelId = SelectedLevel.Value.Id,
            ObtainedDate = ObtainedLevelDate.Value!.Value,
            IsDeleted = existingDogLevel?.IsDeleted ?? false,
            IsEnabled = existingDogLevel?.IsEnabled ?? true,
            HasPendingInsert = existingDogLevel == null || existingDogLevel.HasPendingInsert,
            HasPendingUpdate = existingDogLevel != null,
            CreationDate = existingDogLevel?.CreationDate ?? DateTimeService.UtcNowOffset
        };

        return Task.FromResult(dogLevelEntity);
    }
}
