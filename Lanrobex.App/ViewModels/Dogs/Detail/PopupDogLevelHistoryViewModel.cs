/*
 * Backs a popup that lists a dog's level history. InitializeAsync loads the dog, its level
 * records, the matching level definitions and their images through the data services. It then
 * builds one row view model per record and assigns DogLevels once. CloseCommand pops the popup and
 * passes any exception to the exception service.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.Input;
using Mopups.Interfaces;

namespace Lanrobex.App.ViewModels.Dogs.Detail;

/// <summary>
/// Represents the logic behind the dog level history popup.
/// </summary>
public class PopupDogLevelHistoryViewModel : ViewModelBase 
{
    
    private ObservableCollection<DogLevelHistoryViewModel> dogLevels = [];

    /// <summary>
    /// gets or sets dogLevels
    /// </summary>
    public ObservableCollection<DogLevelHistoryViewModel> DogLevels
    {
        get => dogLevels;
        set => SetProperty(ref dogLevels, value);
    }

    /// <summary>
    /// gets the command to close the popup
    /// </summary>
    public ICommand CloseCommand
    {
        get
        {
            // Every read of this property creates a new command instance.
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await NavigationService.PopPopupAsync();
                }
                catch (Exception e)
                {
                    await ExceptionService.HandleExceptionAsync(e);
                }
            });
        }
    }

    /// <summary>Constructor</summary>
    public PopupDogLevelHistoryViewModel()
    {
       
    }

    /// <summary> 
    /// Initialises the page with the given id
    /// </summary>
    public async Task InitializeAsync(Guid dogId)
    {
        DogEntity dog = await DogService.FindAsync(dogId);
        List<DogLevelEntity> dogLevels = await DogService.GetAllDogLevelsByDogIdAsync(dogId, true);
        // Levels are fetched in one call from the record ids. Image ids are de-duplicated because
        // several levels may share one image.
        List<LevelEntity> levels = await OrganisationDataService.FindAllLevelsAsync(dogLevels.Select(dogLevel => dogLevel.LevelId));
        List<OrganisationImageEntity> organisationLevelImages = await OrganisationDataService.FindAllOrganisationImagesAsync(levels.Select(level => level.OrganisationImageId).Distinct());
        List<DogLevelHistoryViewModel> result = [];

        foreach (DogLevelEntity dogLevel in dogLevels)
        {
            // First throws if no matching level or image was returned, so one unresolved record
            // makes the whole initialisation fail.
            LevelEntity level = levels.First(l => l.Id == dogLevel.LevelId);
            OrganisationImageEntity levelImage = organisationLevelImages.First(li => li.Id == level.OrganisationImageId);
            
            // Only the record whose id equals the dog's current level id gets CanDelete false.
            result.Add(new DogLevelHistoryViewModel
            {
                CanDelete = dogLevel.Id != dog.CurrentDogLevelId,
                DogLevelId = dogLevel.Id,
                IsDeleted = false,
                LevelImageSource = ImageHelper.Base64ToImageSource(levelImage.ImageBase64),
                LevelName = level.Name,
                ObtainedLevelDate = dogLevel.ObtainedDate
            });
        }

        // Replacing the whole collection raises one property change, not one notification per
        // added row.
        DogLevels = new ObservableCollection<DogLevelHistoryViewModel>(result);

    }

}
