/*
 * Shows a given list of memberships, each labelled with its client's full name, under a subtitle.
 * InitializeAsync looks up each client and builds each membership item in turn, then sets Items
 * once, which also raises MembershipCount.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Helpers;

namespace Lanrobex.App.ViewModels.Memberships.List;

/// <summary>
/// View model of the MembershipListPage: a given list of memberships, each under its client's name.
/// </summary>
public class MembershipListViewModel : ViewModelBase
{
    private string subTitle;
    private List<MembershipListItemViewModel> items = [];

    public string SubTitle
    {
        get => subTitle;
        set => SetProperty(ref subTitle, value);
    }

    public List<MembershipListItemViewModel> Items
    {
        get => items;
        set
        {
            SetProperty(ref items, value);
            OnPropertyChanged(nameof(MembershipCount));
        }
    }

    public int MembershipCount => Items?.Count ?? 0;

    public async Task InitializeAsync(List<MembershipEntity> memberships, string subTitle)
    {
        IsBusy = true;
        try
        {
            SubTitle = subTitle;

            var listItems = new List<MembershipListItemViewModel>();
            foreach (var membership in memberships)
            {
                // Two awaited lookups per membership, in order. A missing client gives null names
                // to GetFullName.
                var client = await ClientService.FindAsync(membership.ClientId);
                var membershipItem = await MembershipItemViewModel.BuildMembershipItemAsync(membership);
                listItems.Add(new MembershipListItemViewModel(membership.ClientId, DisplayHelper.GetFullName(client?.FirstName, client?.LastName), membershipItem));
            }

            // Set only after the loop, so a failure midway keeps the previous items and goes to
            // ExceptionService.
            Items = listItems;
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
