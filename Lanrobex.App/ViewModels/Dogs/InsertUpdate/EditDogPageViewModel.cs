/*
 * Edits or creates a single dog for an owner that is known before the page opens. InitializeAsync
 * records the owner id and loads the dog editor for the given dog id, and it must run before
 * SaveCommand so the owner id is set. Save validates the editor, checks that the dog belongs to
 * the recorded owner, saves through DogService and pops with Result OK. Cancel pops with Result
 * Cancel.
 */
using Lanrobex.App.Services.Dog;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Dogs.InsertUpdate;

public class EditDogPageViewModel : ViewModelBase
{
    #region Properties

    public EditDogViewModel EditDogViewModel { get; set; }
    public Guid ClientOwnerId { get; private set; }

    #endregion

    #region Public Fields
    /// <summary>
    /// Read by the caller after the page pops; it becomes OK only after a successful save.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;
    #endregion

    #region Constructors
    public EditDogPageViewModel()
    {
        // Init ViewModels
        EditDogViewModel = new EditDogViewModel();
    }

    public async Task InitializeAsync(Guid clientOwnerId, Guid? dogId)
    {
        IsBusy = true;

        try
        {
            ClientOwnerId = clientOwnerId;
            // dogId is passed through unchanged, null included; the finally block clears IsBusy
            // and sets IsInitialized even when loading fails.
            await EditDogViewModel.InitializeAsync(dogId);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    #endregion

    #region Commands

    public ICommand CancelCommand => new AsyncRelayCommand(async () => 
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // A validation failure shows its message and keeps the page open with Result
            // unchanged.
            var validation = EditDogViewModel.ValidateAll();
            if (!validation.Succeeded)
            {
                DialogService.ShowSnackBar(validation.Message);
                return;
            }

            // Save
            await SaveAsync();

            Result= OKCancelEnum.OK;
            await NavigationService.PopAsync();

        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    #endregion

    #region Private Methods

    private async Task SaveAsync()
    {
        // An editor with no owner id skips the check. One with a different owner throws, which
        // SaveCommand's catch handles, so nothing is saved and the page stays open.
        if (EditDogViewModel.ClientOwnerId.HasValue)
        {
            if (EditDogViewModel.ClientOwnerId.Value != ClientOwnerId)
            {
                throw new Exception($"The clientId of the dog {EditDogViewModel.ClientOwnerId.Value} does not match the expected owner client Id {ClientOwnerId}");
            }
        }

        // The change is built with this page's owner id rather than the editor's.
        var dogChange = await EditDogViewModel.GetDogChangeAsync(ClientOwnerId);

        await DogService.SaveAsync(dogChange);
    }
    #endregion
}
