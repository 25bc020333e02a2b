/*
 * Exposes the list view model's Result as this page's awaited outcome, and reruns the view model's
 * asynchronous initialization each time the page appears.
 */
using Lanrobex.App.ViewModels.Settings.Level;

namespace Lanrobex.App.Views.Settings.Level;

using Lanrobex.App.Extensions;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LevelListPage: IAwaitablePage<ChangedEnum>
{
    public ChangedEnum Result => ViewModel.Result;

	public Page? AwaitablePage => this;

    /// <summary>
    /// Result and the appearance handler expect BindingContext to be a LevelListViewModel.
    /// </summary>
    private LevelListViewModel ViewModel => BindingContext as LevelListViewModel;

	public LevelListPage()
	{
		InitializeComponent();
        // ViewModel is read inside the lambda, so each appearance uses the current BindingContext.
        this.ExecuteWithTrackingOnEachAppearance(()=>ViewModel.InitializeAsync());
	}
}
