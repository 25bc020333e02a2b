/*
 * Code-behind of the import page that lets a caller await how the page ends. The awaited task
 * completes with OK when GoNextTriggered is raised, or with Result once the page is on neither the
 * navigation stack nor the modal stack. The page also records the main display's width and height
 * and updates them when the display changes. Exceptions in the constructor and in the display
 * handler are sent to Sentry and not rethrown.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LocalizationResourceManager.Maui;
using Mopups.Services;
using Sentry;

namespace Lanrobex.App.Views.Clients.Import;

public partial class ImportPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
	double _width;
	double _height;
	
	public event EventHandler? GoNextTriggered;
	
	public ImportPage(ImportViewModel viewModel)
	{
		try
		{
			InitializeComponent();
			// Subscribed before the first read below, so a change arriving during construction
			// still updates the size.
			DeviceDisplay.Current.MainDisplayInfoChanged += CurrentOnMainDisplayInfoChanged;

			_width = DeviceDisplay.Current.MainDisplayInfo.Width;
			_height = DeviceDisplay.Current.MainDisplayInfo.Height;
			
			BindingContext = viewModel;
		}
		catch (Exception e)
		{
				SentrySdk.CaptureException(e);
		}
	}
	
	void CurrentOnMainDisplayInfoChanged(object? sender, DisplayInfoChangedEventArgs e)
	{
		try
		{
			_width = e.DisplayInfo.Width;
			_height = e.DisplayInfo.Height;
		}
		catch (Exception exception)
		{
			SentrySdk.CaptureException(exception);
		}
	}
	
	public Task<OKCancelEnum> AwaitResultAsync()
	{
		var result = OKCancelEnum.Cancel;

		var tcs = new TaskCompletionSource<OKCancelEnum>();

		// If the page is already off both stacks, the task completes at once with Result.
		if (!Shell.Current.Navigation.NavigationStack.Contains(this) && !Shell.Current.Navigation.ModalStack.Contains(this))
			tcs.SetResult(Result);

		// After each Shell navigation, completes once the page has left both stacks. TrySetResult
		// keeps whichever outcome came first.
		Shell.Current.Navigated += (sender, args) =>
		{
			if (!Shell.Current.Navigation.NavigationStack.Contains(this) && !Shell.Current.Navigation.ModalStack.Contains(this))
				tcs.TrySetResult(Result);
		};

		GoNextTriggered += (sender, args) =>
		{
			result = OKCancelEnum.OK;
			// Completes with OK unless the page had already left both stacks.
			tcs.TrySetResult(result);
		};

		return tcs.Task;
	}
}
