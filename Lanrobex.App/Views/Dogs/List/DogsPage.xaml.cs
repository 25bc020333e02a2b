/*
 * Code-behind for a dogs list page that swaps between the shell navigation bar and a multi-select
 * toolbar based on the view model's selection mode. The view model is initialized when the page
 * appears after being invalidated, which happens after a successful sync, after login, or when a
 * client is created with a new dog.
 */
using System.Windows.Input;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Text;
using Button = Microsoft.Maui.Controls.Button;

namespace Lanrobex.App.Views.Dogs.List;

public partial class DogsPage : IInvalidatablePage
{
	/// <summary>
	/// A new command is built on each read, and errors thrown while rebuilding the toolbar are
	/// reported under the UI crash category.
	/// </summary>
	public ICommand SelectionModeChanged => new AsyncRelayCommand<SelectionMode>(async selectionMode =>
	{
		try
		{
			BuildToolbar();
		}
		catch (Exception e)
		{
			await IoC.Resolve<ILoggerService>().ReportErrorAsync(e, CrashCategoryEnum.UI);
		}
	});

	private DogsPageViewModel ViewModel => BindingContext as DogsPageViewModel;

	public bool IsAppeared { get; set; }
	public bool IsInvalidated { get; set; } = true;
	public Page Page => this;

	public DogsPage()
	{
        InitializeComponent();

        this.ExecuteOnInvalidatedAppearance(async () => { await ViewModel.InitializeAsync(); });
        PageExtension.InvalidatePageOnSyncCompletedSucceeded(this);
        PageExtension.InvalidatePageOnLoginCompleted(this);

        PageExtension.InvalidatePageOnClientCreatedWithNewDog(this);
    }

	protected override bool OnBackButtonPressed()
	{
		base.OnBackButtonPressed();

		// The toolbar is visible only during multi-selection, so back clears the selection and
		// returns true to stop navigation.
		if (multiSelectToolbar.IsVisible)
		{
			CommandHelper.Execute(ViewModel.ClearSelectionCommand);
			return true;
		}

		return IoC.Resolve<IDialogService>().InterceptOnBackButtonPressedCloseApp();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
		BuildToolbar();
	}

	private void BuildToolbar()
	{
		if(ViewModel?.DogsViewModel is null)
			return;

		// The selection mode is read when the dispatched action runs, not when it is queued.
		Dispatcher.Dispatch(() =>
		{
			var showNavBar = ShouldShowNavBar(ViewModel.DogsViewModel.SelectionMode);

			Shell.SetNavBarIsVisible(this, showNavBar);
			multiSelectToolbar.IsVisible = !showNavBar;;
		});
	}

	private static bool ShouldShowNavBar(SelectionMode selectionMode)
	{
		// Modes other than None and Multiple, such as Single, throw.
		return selectionMode switch
		{
			SelectionMode.None => true,
			SelectionMode.Multiple => false,
			_ => throw new NotImplementedException("Unexpected toolbar ")
		};
	}
}
