/*
 * Shows the expiring-membership chart page, passing the organisation and optional remaining-unit
 * and remaining-day limits to its view model when the page first appears.
 */
using System;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.ExpiringMembershipChart;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExpiringMembershipChartPage : ContentPage
{
	/// <summary>
	/// Yields null if BindingContext is unset or another type.
	/// </summary>
	public ExpiringMembershipChartViewModel ViewModel => BindingContext as ExpiringMembershipChartViewModel;

	public ExpiringMembershipChartPage(Guid organisationId, int? maxRemainingUnitCount = null, int? maxRemainingDayCount = null)
	{
		InitializeComponent();
		
		// ViewModel is read inside the lambda, so BindingContext must be set by the time it runs,
		// not at construction.
		this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(organisationId, 0, maxRemainingUnitCount, maxRemainingDayCount), null);
	}
}
