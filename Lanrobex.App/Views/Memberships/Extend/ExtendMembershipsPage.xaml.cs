/*
 * Page whose Result mirrors its view model's outcome, passing its parameter to the view model's
 * initialization through ExecuteWithTrackingOnFirstAppearance.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.Extend;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Memberships.Extend;

public partial class ExtendMembershipsPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    /// <summary>
    /// BindingContext must be an ExtendMembershipsViewModel; otherwise this is null and its members
    /// throw.
    /// </summary>
    private ExtendMembershipsViewModel ViewModel => BindingContext as ExtendMembershipsViewModel;

    public ExtendMembershipsPage(ExtendMembershipsParameter parameter)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(parameter));
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);

        // Returning true suppresses default back navigation, leaving the response to
        // CancelCommand.
        return true;
    }
}
