/*
 * Shows a location page that initializes its view model with an optional location id on each
 * appearance, and exposes that view model's result to callers awaiting the page.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Location;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.Location;

public partial class LocationPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    private LocationViewModel ViewModel => BindingContext as LocationViewModel;
    public ContentActionExEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public LocationPage(Guid? locationId)
    {
        InitializeComponent();

        // This runs on every appearance rather than once, so the view model is reinitialized
        // whenever the page comes back into view.
        this.ExecuteWithTrackingOnEachAppearance(async () => await ViewModel.InitializeAsync(locationId));
    }
}
