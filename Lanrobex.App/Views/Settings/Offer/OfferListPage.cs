/*
 * Lists the organisation's offers with a floating add button, both bound to a fresh
 * OfferListViewModel. Tapping an item runs OfferSelectedCommand, and the button runs
 * CreateOfferCommand.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.Offer;

/// <summary>
/// The list of the offers of the organisation (OfferListViewModel); its result tells whether an offer changed.
/// </summary>
public class OfferListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public OfferListViewModel ViewModel => BindingContext as OfferListViewModel;

    public ChangedEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public OfferListPage()
    {
        BindingContext = new OfferListViewModel();

        var listView = new CustomListView();
        listView.SetBinding(ListView.ItemsSourceProperty, nameof(OfferListViewModel.Offers));
        listView.SetBinding(CustomListView.ItemTappedCommandProperty, nameof(OfferListViewModel.OfferSelectedCommand));

        var addButton = new _FloatingActionButton { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
        addButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, nameof(OfferListViewModel.CreateOfferCommand));

        // Both children share the single grid cell, so the End/End button floats over the lower
        // right corner of the list.
        Content = new Grid { Children = { listView, addButton } };

        // Initialization goes through ExecuteWithTrackingOnEachAppearance, not the
        // first-appearance variant the detail pages use.
        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync());
    }
}
