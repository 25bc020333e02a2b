/*
 * Code-behind for the planning calendar page. It connects the Syncfusion scheduler's taps, long
 * presses and view changes, and its picker buttons, to commands on the page's PlanningViewModel.
 * The constructor registers work for when the page appears after being invalidated, plus a
 * move-to-date message listener that repositions the scheduler on the UI thread. Header taps open
 * a month-year picker or a date picker depending on the current view, and the pickers' OK buttons
 * pass the chosen date to MoveCommand. Taps on a recurring occurrence are resolved to the series'
 * pattern appointment before its tapped command runs.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Application.Extensions;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Syncfusion.Maui.Scheduler;
using System.Windows.Input;
using PlanningMoveToDateRequested = Lanrobex.App.ViewModels.Base.MessageKeys.PlanningMoveToDateRequested;
using PlanningMoveToDateParameter = Lanrobex.App.ViewModels.Base.MessageKeys.PlanningMoveToDateParameter;
using ExecuteRipple = Lanrobex.App.ViewModels.Base.MessageKeys.ExecuteRipple;

namespace Lanrobex.App.Views.Planning.List;

public partial class PlanningPage : ContentPage, IInvalidatablePage
{
    PlanningViewModel? ViewModel => BindingContext as PlanningViewModel;

    public bool IsAppeared { get; set; }

    public Page Page => this;

    public bool IsInvalidated { get; set; } = true;

    public PlanningPage()
    {
        InitializeComponent();

        //on Reload visible appointments
        Page.ExecuteOnInvalidatedAppearance(async () =>
        {
            // The first run initializes the view model; later invalidated appearances only reload
            // the appointments currently visible.
            if (ViewModel.IsInitialized)
                await ViewModel.ReloadVisibleAppointmentsAsync();
            else
                await ViewModel.InitializeAsync();
        });
        //on invalidated SyncCompleted
        Page.InvalidatePageOnSyncCompletedSucceeded();
        //move to
        WeakReferenceMessenger.Default.Register<PlanningMoveToDateRequested, MessageToken>(this, ViewModel.MessageToken, (sender, message) =>
        {
            // The scheduler is a UI control, so its properties are updated through the dispatcher
            // rather than on the sending thread.
            Dispatcher.Dispatch(() =>
            {
                var parameter = message.Value;

                var moveToDate = parameter.MoveToDate;
                var displayDate = moveToDate;

                // If the target equals the current display date, it is shifted by one hour so
                // DisplayDate still receives a different value. For example, a 09:00 target while
                // 09:00 is displayed sets DisplayDate to 10:00, while SelectedDate stays 09:00.
                if (moveToDate == Schedule.DisplayDate)
                    displayDate = moveToDate.AddHours(1);

                Schedule.SelectedDate = moveToDate;
                Schedule.DisplayDate = displayDate;

                // The ripple message is sent with the view model's ripple token, and only when the
                // sender asked for it.
                if (parameter.ShowRippleAnimation)
                    WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ViewModel.ExecuteRipplePlanningMessageToken);
            });
        });
    }

    protected override bool OnBackButtonPressed()
    {
        base.OnBackButtonPressed();

        // The base result is discarded; the dialog service's return value decides whether the back
        // press counts as handled.
        return IoC.Resolve<IDialogService>().InterceptOnBackButtonPressedCloseApp();
    }

    private void Schedule_Tapped(object sender, SchedulerTappedEventArgs e)
    {
        switch (e.Element)
        {
            case SchedulerElement.ViewHeader:

                if (e.Date != null)
                    OnViewHeaderTapped(e.Date.Value);

                break;
            case SchedulerElement.Appointment:
                if (e.Appointments.Any())
                {
                    var tappedAppointment = e.Appointments.First() as ScheduleAppointmentViewModel;
                    // The tapped item may be one occurrence of a recurring series, so it is
                    // resolved to the item that owns the series together with the tapped
                    // occurrence's start time.
                    var (appointment, date) = GetAppointmentWithInstanceDate(sender as SfScheduler, tappedAppointment);
                    OnAppointmentsTapped(appointment, date);
                }
                break;
        }
    }

    private (ScheduleAppointmentViewModel, DateTime) GetAppointmentWithInstanceDate(SfScheduler? schedule, ScheduleAppointmentViewModel occurrenceAppointment)
    {
        // For a non-empty RecurrenceRule, the pattern appointment's DataItem is cast back to the
        // view model, while the returned date remains the occurrence's own StartTime.
        if (!string.IsNullOrEmpty(occurrenceAppointment.RecurrenceRule))
            return ((ScheduleAppointmentViewModel)((SchedulerAppointment)SchedulerRecurrenceManager.GetPatternAppointment(schedule, occurrenceAppointment)).DataItem, occurrenceAppointment.StartTime);
        else
            return (occurrenceAppointment, occurrenceAppointment.StartTime);
    }

    /// <summary>
    /// Every read of this property builds a new command instance.
    /// </summary>
    public ICommand HeaderTappedCommand => new AsyncRelayCommand<DateTime>(async (date) =>
    {
        OnHeaderTapped(date);

        await Task.CompletedTask;
    });

    private void OnHeaderTapped(DateTime dateTime)
    {
        // Open specific picker by current calendar type.

        if (ViewModel.ScheduleView == SchedulerView.Month)
        {
            monthYearPicker.SetCurrentDate(dateTime);
            monthYearPicker.IsOpen = true;
        }
        else
        {
            ViewModel.PickerSelectedDate = dateTime;
            datePicker.IsOpen = true;
        }
    }

    private void OnViewHeaderTapped(DateTime dateTime)
    {
        // View header taps open the picker only in Day and Week views; other views ignore them.
        if (ViewModel.ScheduleView == SchedulerView.Day || ViewModel.ScheduleView == SchedulerView.Week)
        {
            ViewModel.PickerSelectedDate = dateTime;
            datePicker.IsOpen = true;
        }
    }

    private void OnAppointmentsTapped(ScheduleAppointmentViewModel appointment, DateTime date)
    {
        // This is the page's own IsBusy flag, and taps are dropped while it is set.
        if (IsBusy)
            return;

        CommandHelper.Execute(appointment.TappedCommand, date);
    }

    private void MonthYearPicker_OkButtonClicked(object sender, EventArgs e)
    {
        var value = monthYearPicker.GetCurrentDate();

        // GetCurrentDate can return null, and in that case no move is requested.
        if (value.HasValue)
            CommandHelper.Execute(ViewModel.MoveCommand, value);
    }

    private void SfDatePicker_OkButtonClicked(object sender, EventArgs e)
    {
        var sfDatepicker = (Syncfusion.Maui.Picker.SfDatePicker)sender;

        // The picker is closed explicitly before the move command runs.
        sfDatepicker.IsOpen = false;

        var date = sfDatepicker.SelectedDate;

        CommandHelper.Execute(ViewModel.MoveCommand, date);
    }

    private void SfDatePicker_CancelButtonClicked(object sender, EventArgs e)
    {
        var sfDatepicker = (Syncfusion.Maui.Picker.SfDatePicker)sender;

        sfDatepicker.IsOpen = false;
    }

    private void Schedule_LongPressed(object sender, SchedulerLongPressedEventArgs e)
    {
        if (e.Date.HasValue)
        {
            Schedule.SelectedDate = e.Date.Value.RoundToNearestHalfHour(); //used to get line position indicator in view

            // The create menu opens only when the long press landed on a date.
            CommandHelper.Execute(ViewModel.ShowMenuCreateCommand);
        }
    }

    private async void ToolbarItemViewMore_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Exceptions are sent to the exception service instead of escaping this async void
            // handler.
            popupMore.ShowRelativeToView(popupPlaceHolder, Syncfusion.Maui.Popup.PopupRelativePosition.AlignBottomRight);
        }
        catch (Exception ex)
        {
            await IoC.Resolve<IExceptionService>().HandleExceptionAsync(ex);
        }
    }

    private void Schedule_ViewChanged(object sender, SchedulerViewChangedEventArgs e)
    {
        if (Schedule is not null)
        {
            // After a view change with nothing selected, the first visible date becomes the
            // selection; an existing selection is left unchanged.
            if (!Schedule.SelectedDate.HasValue && e.NewVisibleDates is not null && e.NewVisibleDates.Count > 0)
            {
                Schedule.SelectedDate = e.NewVisibleDates[0];
            }
        }
    }
}
