/*
 * Code-behind that reports its view model's ChangedEnum result to callers awaiting the page, and
 * reruns the view model's initialization each time the page appears.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels.Settings.Activity;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Settings.Activity;

public partial class ActivityListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public ChangedEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    /// <summary>
    /// Null unless BindingContext is an ActivityListViewModel, so Result and the appearance
    /// callback require that binding.
    /// </summary>
    private ActivityListViewModel ViewModel => BindingContext as ActivityListViewModel;

    public ActivityListPage()
	{
		InitializeComponent();

        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync());
    }
}
