/*
 * Exposes the view model's change result and changed reason ids to callers awaiting this page, and
 * reruns the view model's async initialization on each appearance.
 */
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.ClosureMessage;

public partial class ClosureMessageListPage : Shared.IAwaitablePage<ChangedEnum>
{
	public ChangedEnum Result => ViewModel.Result;
	public List<Guid> ResultClosureReasonIdsOfChangedClosureMessages => ViewModel.ResultClosureReasonIdsOfChangedClosureMessages;
	public Page AwaitablePage => this;

	/// <summary>
	/// Yields null when BindingContext is another type, so the result properties would then throw.
	/// </summary>
	private ViewModels.Settings.ClosureMessage.ClosureMessageListViewModel ViewModel => BindingContext as ViewModels.Settings.ClosureMessage.ClosureMessageListViewModel;

    public ClosureMessageListPage()
	{
		InitializeComponent();
		this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync());
    }
}
