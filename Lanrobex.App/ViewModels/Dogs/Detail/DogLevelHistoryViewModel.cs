/*
 * Represents one entry in a dog's level history, holding the level name, image and date obtained
 * for display. Its delete command asks the user to confirm, then calls
 * DogService.DeleteDogLevelAsync with DogLevelId. On success it sets IsDeleted, which raises a
 * change notification. If the service refuses, a snack bar is shown and IsDeleted stays false.
 */
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using System.Windows.Input;
using Resources_Strings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.App.ViewModels.Dogs.Detail;

public class DogLevelHistoryViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Identifier passed to DeleteDogLevelAsync. It must be set before DeleteCommand runs, or the
    /// service receives an empty Guid.
    /// </summary>
    public Guid DogLevelId { get; set; }
    private bool canDelete;
    public bool CanDelete
    {
        get => canDelete;
        set => SetProperty(ref canDelete, value);
    }
    private bool isDeleted;
    public bool IsDeleted
    {
        get => isDeleted;
        set => SetProperty(ref isDeleted, value);
    }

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

    #endregion

    #region Commands

    /// <summary>
    /// The getter builds a new AsyncRelayCommand on every read. Every error from the dialog or the
    /// service is caught inside the command, so none escapes to the binding.
    /// </summary>
    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Any result other than OK aborts with nothing deleted, whether the user pressed
            // Cancel or dismissed the dialog.
            if (await DialogService.ShowModalOkCancelAsync(Resources_Strings.DogLevel_ConfirmDeleteTitle, Resources_Strings.DogLevel_ConfirmDeleteMessage, null, null, Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel, okStyleEnum: Domain.Enum.ButtonStyleEnum.Normal, imageSource: ResourceHelper.GetImageSource("delete.png")) != Domain.Enum.OKCancelEnum.OK)
            {
                return;
            }
            // Delete
            if (!await DogService.DeleteDogLevelAsync(DogLevelId))
            {
                // Show snack bar : Cannot delete
                DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete);
                return;
            }
            // Reached only after the service reports success. The item is only flagged here and
            // not removed from any list.
            IsDeleted = true;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    #endregion
}
