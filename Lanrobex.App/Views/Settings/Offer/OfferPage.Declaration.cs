using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels.Settings.Offer;

namespace Lanrobex.App.Views.Settings.Offer;

/// <summary>
///   Page for managing Offers
/// </summary>
public partial class OfferPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
}
