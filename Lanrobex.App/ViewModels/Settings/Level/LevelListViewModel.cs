/*
 * Shows the organisation's non-deleted levels, ordered enabled first and then by rank. Each row
 * carries its image, a text about which default states it holds, and how many non-deleted
 * dog-level records use it. Selecting a row or the create command opens LevelPage, with an id for
 * editing or null for a new level. Any result other than Unchanged sets Result to Changed and
 * rebuilds the list.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Dog;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Lanrobex.Application.Resources;
using System.Collections.Generic;
using Lanrobex.App.Services.Dog;
using System;
using System.Threading.Tasks;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.App.Helpers;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Views.Settings.Level;

namespace Lanrobex.App.ViewModels.Settings.Level;

public class LevelListViewModel : ViewModelBase
{
    #region Properties

    public ObservableCollection<LevelItemViewModel> Levels
    {
        get => levels;
        set => SetProperty(ref levels, value);
    }

    /// <summary>
    /// Opens the selected level for editing. A null item is ignored, and exceptions are routed to
    /// ExceptionService.
    /// </summary>
    public ICommand LevelSelectedCommand
    {
        get
        {
            return new AsyncRelayCommand<LevelItemViewModel?>(
                async (item) =>
                {
                    try
                    {
                        if(item != null)
                        {
                            await ShowLevelPageAsync(item.Id);
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
        }
    }

    /// <summary>
    /// Passing null makes LevelPage start in insert mode.
    /// </summary>
    public ICommand CreateLevelCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    try
                    {
                        await ShowLevelPageAsync(null);
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
        }
    }

    private async Task ShowLevelPageAsync(Guid? levelId)
    {
        var page = new LevelPage(levelId);

        var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page, true);
        // Inserted, Updated and Deleted all count as changes here. Only Unchanged skips the
        // reload.
        if(result != ContentActionExEnum.Unchanged)
        {
            Result = ChangedEnum.Changed;
            await InitializeAsync();
        }
    }

    /// <summary>
    /// Read by the caller after this page closes. Once set to Changed it is never reset.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;
    #endregion

    #region Fields
    private ObservableCollection<LevelItemViewModel> levels = new ObservableCollection<LevelItemViewModel>();

    #endregion

    #region Constructors
    public LevelListViewModel()
    {

    }

    #endregion

    #region Methods
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            var entities = await OrganisationDataService.GetAllLevelsAsync(new LevelFilter() { IncludeDeleted = false });

            var viewModels = new List<LevelItemViewModel>();
            // Enabled levels sort before disabled ones, because false orders before true. Within
            // each group, lower Rank values come first.
            foreach (var levelEntity in entities.OrderBy(level => !level.IsEnabled)
                                                .ThenBy(level => level.Rank))
            {
                // Each level costs two further awaited calls, this image lookup and the usage
                // count query. They run one at a time, so N levels mean 2N sequential requests. A
                // null image passes a null base64 string to ImageHelper.
                var image = await OrganisationDataService.FindOrganisationImageAsync(levelEntity.OrganisationImageId);

                viewModels.Add(new LevelItemViewModel()
                {
                    Id = levelEntity.Id,
                    Name = levelEntity.Name,
                    DefaultStateDescription = GetDefaultStateDescription(levelEntity),
                    UsageDescription = await GetUsageDescriptionAsync(levelEntity),
                    ImageSource = ImageHelper.Base64ToImageSource(image?.ImageBase64),
                    IsEnabled = levelEntity.IsEnabled
                });
            }

            Levels = new ObservableCollection<LevelItemViewModel>(viewModels);
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Counts dog-level records that point to this level and are not deleted. For example, 3
    /// matches produce LevelList_UsageDescriptionFormat formatted with 3.
    /// </summary>
    private async Task<String> GetUsageDescriptionAsync(LevelEntity levelEntity)
    {
        var dogLevelEntities = await DogService.GetAllDogLevelsAsync(new DogLevelFilter() { IncludeDeleted = false, LevelId = levelEntity.Id });
        var usageCount = dogLevelEntities.Count;

        // Zero uses gets its own fixed text instead of the number format.
        if(usageCount == 0)
        {
            return Resources_Strings.LevelList_UsageDescriptionNotUsed;
        }
        return String.Format(Resources_Strings.LevelList_UsageDescriptionFormat, usageCount);
    }

    /// <summary>
    /// Checks the combined case first, because either single flag alone would otherwise match. This
    /// method never returns null.
    /// </summary>
    private String? GetDefaultStateDescription(LevelEntity levelEntity)
    {

        if(levelEntity.IsDefaultPuppy && levelEntity.IsDefaultAdult)
        {
            return Resources_Strings.LevelList_DefaultAdultAndPuppyDescription;
        }
        else if(levelEntity.IsDefaultPuppy)
        {
            return Resources_Strings.LevelList_DefaultPuppyDescription;
        }
        else if (levelEntity.IsDefaultAdult)
        {
            return Resources_Strings.LevelList_DefaultAdultDescription;
        }
        // Neither default flag is set, so the row shows an empty description.
        return string.Empty;
    }

    #endregion
}
