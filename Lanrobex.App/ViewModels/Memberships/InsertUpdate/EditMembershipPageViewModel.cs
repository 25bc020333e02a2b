/*
 * Hosts the membership editor as a page: the constructor builds the inner EditMembershipViewModel,
 * InitializeAsync loads it, and Save validates, persists and pops the page. Result tells the
 * caller how the page closed and stays Cancel unless a save succeeded. The save route depends on
 * the single membership in the change: a pending insert goes to the local service even offline,
 * while an edit of an existing membership needs a connection and goes to the server.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.InsertUpdate;

public class EditMembershipPageViewModel : ViewModelBase
{
    // Properties
    public Guid ClientId { get; }
    public EditMembershipViewModel EditMembershipViewModel { get; set; }

    // Data (returned when page is popped)
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    // Constructor
    public EditMembershipPageViewModel(Guid clientId, Guid? membershipId, Guid? offerId) : base()
    {
        ClientId = clientId;
        EditMembershipViewModel = new EditMembershipViewModel(membershipId, offerId);
    }

    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            await EditMembershipViewModel.InitializeAsync();
        }
        finally
        {
            IsBusy = false;
            // Set in finally, so the page counts as initialized even if loading threw; the
            // exception still propagates to the caller.
            IsInitialized = true;
        }
    }

    // Commands
    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Invalid fields keep the page open with only a snackbar, and nothing is saved.
            if (!EditMembershipViewModel.ValidateAll())
            {
                DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }

            ResultDto saveResult = await SaveAsync();
            if (saveResult.Succeeded)
            {
                // Result is set before popping so the caller sees OK once the page is gone; a
                // failed save leaves it at Cancel and the page open.
                Result = OKCancelEnum.OK;
                await NavigationService.PopAsync(true);
            }
            else
            {
                await DialogService.ShowModalOkAsync(
                          title: Resources_Strings.Generic_SaveFailed,
                          message: saveResult.Message,
                          imageSource: ResourceHelper.GetImageSource(@"fogg_fatal_error_3.png"),
                          okStyleEnum: ButtonStyleEnum.Delete);
            }

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    private async Task<ResultDto> SaveAsync()
    {
        MembershipChange membershipChange = await EditMembershipViewModel.GetMembershipChangeAsync(ClientId);
        // Exactly one membership is required because Memberships[0] alone decides the save route
        // below; zero or several throws, and the command's exception handler deals with it.
        if (membershipChange.Memberships.Count != 1)
        {
            throw new UnexpectedResultException($"MembershipChange should contains exactly 1 membership but {membershipChange.Memberships.Count} were found.");
        }

        if (membershipChange.Memberships[0].HasPendingInsert)
        {
            // We allow inserting new memberships when offline
            return await MembershipService.SaveAsync(membershipChange);
        }

        // An existing membership is only changed through the server, so offline edits are refused
        // with a message instead of throwing.
        if (!ConnectivityService.IsDeviceOnline())
        {
            return ResultDto.Fail(Resources_Strings.EditMembership_OnlineSaveRequired);
        }

        // Save to server.
        return await MembershipService.InsertOrUpdateMembershipChangeOnlineAsync(membershipChange);
    }
}
