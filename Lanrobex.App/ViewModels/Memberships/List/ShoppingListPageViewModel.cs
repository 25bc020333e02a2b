/*
 * Page view model for the shopping list dialog. InitializeAsync stores the client and initialises
 * the inner ShoppingListViewModel. SaveCommand validates the list, requires at least one selected
 * item, saves the resulting membership change and closes the page with Result set to OK.
 * CancelCommand closes with Cancel. The caller reads Result after the page is popped to learn how
 * it closed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using LocalizationResourceManager.Maui;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Memberships.List;

public class ShoppingListPageViewModel : ViewModelBase
{
    public ShoppingListPageViewModel()
    {
        ShoppingListViewModel = new ShoppingListViewModel();
    }

    public Guid ClientId { get; private set; }
    
    public ShoppingListViewModel ShoppingListViewModel { get; set; }
    
    /// <summary>
    /// Defaults to Cancel, so a page closed any way other than a successful save reports Cancel.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;
 
    /// <summary>
    /// ClientId must be set here before saving, because SaveAsync passes it to the shopping list to
    /// build the change.
    /// </summary>
    public async Task InitializeAsync(Guid clientId)
    {
        ClientId = clientId;
        IsBusy = true;

        // The finally block clears IsBusy and sets IsInitialized even if the inner initialisation
        // throws; the exception still reaches the caller.
        try
        {
            await ShoppingListViewModel.InitializeAsync();
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
    
    /// <summary>
    /// Expression-bodied, so each read of the property creates a new command instance.
    /// </summary>
    public ICommand CancelCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                Result = OKCancelEnum.Cancel;
                await NavigationService.PopAsync(true);
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });

    public ICommand SaveCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                // Checks run in order: field validation, then selection. Either failure shows a
                // snackbar and returns without saving or closing.
                var validationResult = ShoppingListViewModel.ValidateAll();
                if (!validationResult.Succeeded)
                {
                    DialogService.ShowSnackBar(validationResult.Message);
                    return;
                }
                               
                if (!ShoppingListViewModel.ShoppingItems.Any(item => item.IsSelected))
                {
                    DialogService.ShowSnackBar(Resources_Strings.ShoppingList_NoSelection);
                    return;
                }
                
                var result = await SaveAsync();
                if (result.Succeeded)
                {
                    Result = OKCancelEnum.OK;
                    await NavigationService.PopAsync(true);
                }
                else
                {
                    // On failure the page stays open and shows a modal dialog with the service
                    // message.
                    await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_SaveFailed,
                        result.Message,
                        null,
                        null,
                        ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                }
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });
    
    /// <summary>
    /// A null change means there is nothing to persist and is reported as success, so the page
    /// still closes with OK.
    /// </summary>
    private async Task<ResultDto> SaveAsync()
    {
        var membershipChange = await ShoppingListViewModel.GetAllMembershipChangeAsync(ClientId);
        if (membershipChange != null)
        {
            return await MembershipService.SaveAsync(membershipChange);
        }

        return ResultDto.Success();
    }
}
