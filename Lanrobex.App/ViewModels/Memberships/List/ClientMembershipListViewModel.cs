/*
 * Lists a client's non-deleted memberships and gives each item a command that opens its detail
 * page. When that page reports any change, Result becomes Changed and InitializeAsync runs again,
 * rebuilding every item and command. The caller can read Result afterwards to know whether to
 * refresh.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Memberships.Detail;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;

namespace Lanrobex.App.ViewModels.Memberships.List;

/// <summary>
/// View model of the ClientMembershipListPage: every membership of a client (its membership history).
/// </summary>
public class ClientMembershipListViewModel : ViewModelBase
{
    private Guid clientId;
    private ObservableCollection<MembershipItemViewModel> memberships = [];

    public ObservableCollection<MembershipItemViewModel> Memberships
    {
        get => memberships;
        set => SetProperty(ref memberships, value);
    }

    /// <summary>
    /// <see cref="ChangedEnum.Changed"/> when a membership was modified or deleted from the list.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    public async Task InitializeAsync(Guid clientId)
    {
        this.clientId = clientId;

        IsBusy = true;
        try
        {
            var membershipEntities = await MembershipService.GetAllAsync(new MembershipFilter
            {
                ClientId = clientId,
                IncludeDeleted = false
            });

            var membershipViewModels = await MembershipItemViewModel.BuildMembershipItemsAsync(membershipEntities);
            // Each command captures its own item and this view model, so a rebuild replaces them
            // all.
            membershipViewModels.ForEach(membershipViewModel =>
            {
                membershipViewModel.ClickedCommand = new AsyncRelayCommand(async () =>
                {
                    IsBusy = true;
                    try
                    {
                        var membershipDetailPage = new MembershipDetailPage(membershipViewModel.MembershipId);
                        var membershipDetailResult = await NavigationService.PushWithResultAsync<ContentActionEnum>(membershipDetailPage);
                        // Any detail result other than Unchanged triggers the reload. Result never
                        // goes back to Unchanged once set.
                        if (membershipDetailResult != ContentActionEnum.Unchanged)
                        {
                            Result = ChangedEnum.Changed;
                            // The reload sets IsBusy false in its own finally, and its exceptions
                            // land in the catch below.
                            await InitializeAsync(this.clientId);
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
            });

            Memberships = new ObservableCollection<MembershipItemViewModel>(membershipViewModels);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
