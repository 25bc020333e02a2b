/*
 * Code-behind for a popup that edits a start and an end time. Tapping either time frame opens a
 * PopupTimePicker through the navigation service and waits for it to close. A time confirmed with
 * OK is passed to the matching view model handler. The popup's own outcome is exposed as
 * PopupClosedTask, which is completed from the view model's Result when the popup disappears and
 * renewed on the next appearing once it has completed. Background taps and the back button both go
 * to CancelCommand.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Shared.Time;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Shared.Time;

/// <summary>
/// Code-behind of the popup choosing a start and an end time (its content is built by InitializeComponent):
/// its named elements, the result task, and the time frames opening a time picker.
/// </summary>
public partial class _PopupTimeSpanSelector
{
    private _PopupTimeSpanSelector popupTimeSpanSelector;
    private CustomEffectsView effectViewStartTime;
    private CustomEffectsView effectViewEndTime;
    private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;

    public CustomFrame FrameContainer { get; private set; }

    public PopupTimeSpanSelectorViewModel ViewModel => BindingContext as PopupTimeSpanSelectorViewModel;

    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

    public _PopupTimeSpanSelector(PopupTimeSpanSelectorViewModel viewModel)
    {
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
        InitializeComponent();
        BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A TaskCompletionSource completes only once, so a reused popup needs a fresh one each
        // time it is shown again. A caller that reads PopupClosedTask before the popup reappears
        // still gets the old, completed task.
        if (_taskCompletionSource.Task.IsCompleted)
            _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // TrySetResult is used rather than SetResult, so a second disappearing without a new
        // appearing does not throw.
        _taskCompletionSource.TrySetResult(ViewModel.Result);
    }

    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        return true;
    }

    private async void effectViewStartTime_TouchUp(object sender, EventArgs e)
    {
        var selectedTime = await PickTimeAsync(ViewModel.StartTimeHeaderText, ViewModel.StartTime);
        if (selectedTime.HasValue)
            await ViewModel.OnPickerStartTimeChangedAsync(selectedTime.Value);
    }

    private async void effectViewEndTime_TouchUp(object sender, EventArgs e)
    {
        var selectedTime = await PickTimeAsync(ViewModel.EndTimeHeaderText, ViewModel.EndTime);
        if (selectedTime.HasValue)
            await ViewModel.OnPickerEndTimeChangedAsync(selectedTime.Value);
    }

    private static async Task<TimeSpan?> PickTimeAsync(string headerText, TimeSpan time)
    {
        var popup = new PopupTimePicker(headerText, time);
        await IoC.Resolve<INavigationService>().PushPopupAsync(popup, true);

        // A picker closed with anything but OK yields null, so the callers leave the view model
        // untouched.
        return await popup.PopupClosedTask == OKCancelEnum.OK ? popup.SelectedTime : null;
    }
}
