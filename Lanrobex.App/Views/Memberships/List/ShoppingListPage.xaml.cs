/*
 * An awaitable page whose OK/Cancel result comes from its view model, which is loaded for the
 * given client on first appearance.
 */
using System;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using  Microsoft.Maui.Controls;
using System.Diagnostics.CodeAnalysis;
using Mopups.Services;
using Microsoft.Maui.Devices;

namespace Lanrobex.App.Views.Memberships.List;

public partial class ShoppingListPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    /// <summary>
    /// Null unless BindingContext is a ShoppingListPageViewModel, so Result and initialization
    /// depend on that binding.
    /// </summary>
    public ShoppingListPageViewModel ViewModel => BindingContext as ShoppingListPageViewModel;
    public OKCancelEnum Result => ViewModel.Result;
	public Page AwaitablePage => this;


    public ShoppingListPage(Guid clientId)
	{
		
		InitializeComponent();
		this.ExecuteWithTrackingOnFirstAppearance(async () => {
			await ViewModel.InitializeAsync(clientId);
		});
    }
}
