/*
 * Wraps a single client form for editing an existing client on its own page. InitializeAsync loads
 * the form for a given client id. SaveCommand validates, saves and closes the page, while
 * CancelCommand closes it without saving. Result tells whoever opened the page which of the two
 * happened.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.InsertUpdate;

public class EditClientPageViewModel : ViewModelBase
{
    #region Binding

    #region ChildViewModels

    public EditClientViewModel EditClientViewModel { get; set; }

    #endregion

    #region Commands

    /// <summary>
    /// Cancel by default and becomes OK only after SaveAsync completes, so a failed save leaves it
    /// Cancel with the page still open.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    public ICommand CancelCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                Result = OKCancelEnum.Cancel;
                await NavigationService.PopAsync();
                return;
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand SaveCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                // A validation failure shows a snackbar and keeps the page open with nothing
                // saved.
                ResultDto resultDto = EditClientViewModel.ValidateAll();

                if (!resultDto.Succeeded)
                {
                    DialogService.ShowSnackBar(resultDto.Message!);
                    return;
                }

                await SaveAsync();
                Result = OKCancelEnum.OK;
                await NavigationService.PopAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    #endregion

    #endregion

    #region Methods

    public EditClientPageViewModel()
    {
        EditClientViewModel = new();
    }

    /// <summary>
    /// IsInitialized is set in finally, so it becomes true even when loading the client throws.
    /// </summary>
    public async Task InitializeAsync(Guid clientId)
    {
        IsBusy = true;
        try
        {
            await EditClientViewModel.InitializeAsync(clientId);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    private async Task SaveAsync()
    {
        Services.Client.ClientChange clientChange = await EditClientViewModel.GetClientChangeAsync();

        await ClientService.SaveAsync(clientChange);
    }

    #endregion
}
