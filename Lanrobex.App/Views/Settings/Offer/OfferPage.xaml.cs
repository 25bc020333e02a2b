/*
 * Shows an offer page that can be awaited: its view model is initialized with the optional offer
 * id through a tracking extension, and it supplies the page's result.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.Offer;

public partial class OfferPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    /// <summary>
    /// BindingContext must hold an OfferViewModel before Result is read or the initializer runs,
    /// since the cast yields null otherwise.
    /// </summary>
    private OfferViewModel ViewModel => BindingContext as OfferViewModel;

    public ContentActionExEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public OfferPage(Guid? offerId)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnEachAppearance(() =>
        {
            return ViewModel.InitializeAsync(offerId);
        }, null);
    }
}
