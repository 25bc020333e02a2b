/*
 * Content page that binds a membership-list view model and passes that view model's change result
 * on to callers awaiting the page.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Mopups.Animations;
using Mopups.Pages;

namespace Lanrobex.App.Views.Memberships.List;

public partial class ClientMembershipListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public ClientMembershipListViewModel ViewModel => BindingContext as ClientMembershipListViewModel;
    public ChangedEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public ClientMembershipListPage(ClientMembershipListViewModel viewModel)
    {

        InitializeComponent();
        // ViewModel and Result read through BindingContext, so they depend on this assignment.
        BindingContext = viewModel;

    }



}
