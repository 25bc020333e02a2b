/*
 * Gives the offer page a parameterless constructor and lets callers await the result that its
 * offer view model supplies.
 */
using Lanrobex.App.Services;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.Offer;

public partial class OfferPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    public OfferPage()
	{
		InitializeComponent();
	}

    /// <summary>
    /// BindingContext must already be an OfferViewModel, or the null from the cast makes this call
    /// throw.
    /// </summary>
    public Task<ContentActionExEnum> WaitForResultAsync() => (BindingContext as OfferViewModel)!.GetResultAsync();
}
