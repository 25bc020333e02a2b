/*
 * Lets the user edit a scheduler recurrence in a popup and hands the outcome back to the caller as
 * an awaitable task. Each appearance creates a fresh completion source, and disappearing completes
 * it with the view model's result. Background taps and the back button both run the view model's
 * cancel command.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Extensions;
using Mopups.Pages;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _PopupEditRepetition : PopupPage
{
    TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    public double MaxScreenHeight => App.CurrentApp.ScreenHeight;
    /// <summary>
    /// Read this only after the page has appeared, because OnAppearing creates the completion
    /// source.
    /// </summary>
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

    public PopupEditRepetitionViewModel ViewModel => BindingContext as PopupEditRepetitionViewModel;
    public _PopupEditRepetition(bool isRepeated, SchedulerRecurrenceInfo schedulerRecurrenceInfo, DateTime recurrenceStartDate)
	{
		InitializeComponent();
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(isRepeated, schedulerRecurrenceInfo, recurrenceStartDate));
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Reset the task completion source when the page appears
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Set the result when the page disappears
        _taskCompletionSource.SetResult(ViewModel.Result);
    }
    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        return false;
    }
    protected override bool OnBackButtonPressed()
    {
        // Prevent closing the popup when the back button is pressed
        ViewModel.CancelCommand.Execute(null);
        // Returning true marks the back press as handled, so the platform skips its default back
        // navigation.
        return true;
    }
}
