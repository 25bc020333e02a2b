/*
 * Awaitable page that reports its LocationListViewModel's result and registers the view model's
 * asynchronous initialization with an appearance-tracking extension.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Location;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.Location;

public partial class LocationListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public ChangedEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    /// <summary>
    /// BindingContext must be a LocationListViewModel; otherwise this yields null and both Result
    /// and initialization fail.
    /// </summary>
    private LocationListViewModel ViewModel => BindingContext as LocationListViewModel;

    public LocationListPage()
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnEachAppearance(async () =>
        {
            await ViewModel.InitializeAsync();
        });
    }
}
