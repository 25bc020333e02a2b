/*
 * Lists the organisation's payment modes with a floating add button over them, all bound to a
 * fresh PaymentModeListViewModel. Result returns the view model's ChangedEnum when read.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.PaymentMode;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.PaymentMode;

/// <summary>
/// The list of the payment modes of the organisation (PaymentModeListViewModel); its result tells whether a payment mode changed.
/// </summary>
public class PaymentModeListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public PaymentModeListViewModel ViewModel => BindingContext as PaymentModeListViewModel;

    public ChangedEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public PaymentModeListPage()
    {
        BindingContext = new PaymentModeListViewModel();

        var listView = new CustomListView();
        listView.SetBinding(ListView.ItemsSourceProperty, nameof(PaymentModeListViewModel.PaymentModes));
        // An item tap reaches PaymentModeSelectedCommand through CustomListView's
        // ItemTappedCommand property rather than an event handler.
        listView.SetBinding(CustomListView.ItemTappedCommandProperty, nameof(PaymentModeListViewModel.PaymentModeSelectedCommand));

        var addButton = new _FloatingActionButton { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
        addButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, nameof(PaymentModeListViewModel.CreatePaymentModeCommand));

        // No row or column is set, so the list and the button overlap in one cell, with the button
        // anchored bottom right.
        Content = new Grid { Children = { listView, addButton } };

        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync());
    }
}
