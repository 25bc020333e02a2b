/*
 * Supplies one static template that creates a fresh activity item view for each list entry and
 * binds that view to the entry itself.
 */
using Lanrobex.App.ViewModels.Memberships.Detail;
using Lanrobex.App.Views.Memberships.List;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Interfaces;
using Mopups.Services;

namespace Lanrobex.App.Views.Memberships.Detail;

public partial class MembershipDetailPage : ContentPage, Lanrobex.App.Views.Shared.IAwaitablePage<ContentActionEnum>
{
	private static readonly DataTemplate MembershipActivityItemTemplate = new DataTemplate(() =>
	{
		var itemView = new _MembershipActivityItemView();
		// Path "." binds the whole item, not one of its properties.
		itemView.SetBinding(BindingContextProperty, new Binding("."));
		return itemView;
	});

}
