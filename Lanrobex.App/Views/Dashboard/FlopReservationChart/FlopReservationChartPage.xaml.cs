/*
 * Builds the page, then registers a first-appearance callback that initializes its view model with
 * the organisation id and optional start date.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dashboard.FlopReservationChart;
using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;

namespace Lanrobex.App.Views.Dashboard.FlopReservationChart;

public partial class FlopReservationChartPage
{
	/// <summary>
	/// Null whenever BindingContext is unset or holds another type.
	/// </summary>
	public FlopReservationChartViewModel? ViewModel => BindingContext as FlopReservationChartViewModel;

	public FlopReservationChartPage (Guid organisationId, SelectableDateViewModel? startDateItem = null)
	{
		InitializeComponent ();

		this.ExecuteWithTrackingOnFirstAppearance (
			() => ViewModel!.InitializeAsync (
				organisationId,
				startDateItem
			)
		);
	}
}
