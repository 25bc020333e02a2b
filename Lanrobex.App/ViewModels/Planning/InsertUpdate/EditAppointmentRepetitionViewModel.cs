/*
 * Tracks whether an appointment repeats, and how, for the appointment editor. InitializeAsync
 * stores the edit mode, start date and recurrence, snapshots the recurrence watermark, and only
 * then subscribes a handler that forwards IsRepeated notifications to OnIsRepeatedChanged. Both
 * commands go through ModifyRepeatAsync, which shows the repetition popup and, on OK, replaces
 * SchedulerRecurrenceInfo from the popup's view model. ValidateAll demands an answer in
 * ModifyRegularAppointment mode, and RecurrencePropertiesHasChanged compares watermarks.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Planning.InsertUpdate;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.Maui.Scheduler;
using Lanrobex.Application.Resources;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

public class EditAppointmentRepetitionViewModel : ViewModelBase
{
    /// <summary>
    /// It represents the constant int that will determine when the day of the week string should be entirely written (Monday, Tuesday, Wednesday, etc.) and when it should be abreviated (Mo, Tu, We, etc.)
    /// </summary>
    public const int DayOfWeekLabelLength = 2;

    public AppointmentEditModeEnum EditMode;
    /// <summary>
    /// StartDate can become null through OnStartDateChanged, and the commands then fall back to
    /// InitialStartDate, which only InitializeAsync sets.
    /// </summary>
    public DateTime? StartDate;
    public DateTime InitialStartDate;

    public Action<bool>? OnIsRepeatedChanged { get; set; }

    public string? InitialRecurrencePropertiesWatermark;

    #region Bindable Properties

    public bool IsRepeated
        => SchedulerRecurrenceInfo is not null;

    SchedulerRecurrenceInfo? schedulerRecurrenceInfo;
    public SchedulerRecurrenceInfo? SchedulerRecurrenceInfo
    {
        get => schedulerRecurrenceInfo;
        set
        {
            // The two notifications below are raised on every assignment, so once InitializeAsync
            // has subscribed, OnIsRepeatedChanged runs on each set, even one that repeats the same
            // value.
            SetProperty(ref schedulerRecurrenceInfo, value);
            OnPropertyChanged(nameof(RepeatText));
            OnPropertyChanged(nameof(IsRepeated));
        }
    }

    public string RepeatText
        => SchedulerRecurrenceInfo.GetRepeatText(StartDate, Resources_Strings.EditAppointment_DoNotRepeat, DayOfWeekLabelLength);

    public bool ShouldAnswerIsRepeated
        => EditMode == AppointmentEditModeEnum.ModifyRegularAppointment;

    bool hasAnsweredIsRepeated;
    public bool HasAnsweredIsRepeated
    {
        get => hasAnsweredIsRepeated;
        set => SetProperty(ref hasAnsweredIsRepeated, value);
    }

    #endregion

    #region Commands

    public ICommand IsRepeatedAnsweredCommand =>
        new AsyncRelayCommand<bool>(async (isRepeated) =>
        {
            try
            {
                // Answering yes opens the popup with no existing recurrence. Only OK marks the
                // question answered, so cancelling leaves ValidateAll failing in
                // ModifyRegularAppointment mode.
                if (isRepeated)
                {
                    var editRepetitionResult = await ModifyRepeatAsync(isRepeated: true, schedulerRecurrenceInfo: null, recurrenceStartDate: StartDate ?? InitialStartDate);

                    if (editRepetitionResult == OKCancelEnum.OK)
                        HasAnsweredIsRepeated = true;
                }
                else //Is Single
                {
                    HasAnsweredIsRepeated = true;
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    public ICommand ModifyRepeatCommand =>
        new AsyncRelayCommand(async () =>
        {
            IsBusy = true;
            try
            {
                // Reopens the popup seeded with the current recurrence. The result is ignored here
                // because ModifyRepeatAsync has already applied it on OK.
                await ModifyRepeatAsync(isRepeated: IsRepeated, schedulerRecurrenceInfo: SchedulerRecurrenceInfo, recurrenceStartDate: StartDate ?? InitialStartDate);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                IsBusy = false;
            }
        });
    #endregion

    public EditAppointmentRepetitionViewModel()
    { }

    #region Methods   

    public async Task InitializeAsync(AppointmentEditModeEnum editMode, DateTime startDate, SchedulerRecurrenceInfo? schedulerRecurrenceInfo)
    {
        EditMode = editMode;
        StartDate = startDate;
        InitialStartDate = startDate;

        SchedulerRecurrenceInfo = schedulerRecurrenceInfo;
        InitialRecurrencePropertiesWatermark = schedulerRecurrenceInfo.GetWatermark();

        // The handler is subscribed after the assignment above, so initialization itself does not
        // invoke OnIsRepeatedChanged. Each InitializeAsync call adds another handler.
        PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(IsRepeated))
                OnIsRepeatedChanged?.Invoke(IsRepeated);
        };

        // ShouldAnswerIsRepeated derives from the EditMode field, which raises nothing, so
        // bindings are told here.
        OnPropertyChanged(nameof(ShouldAnswerIsRepeated));

        await Task.CompletedTask;
    }
    
    public ResultDto ValidateAll()
    {
        if (ShouldAnswerIsRepeated && !HasAnsweredIsRepeated)
            return ResultDto.Fail(Resources_Strings.EditAppointment_Error_IsRepeatedShouldBeAnswered);

        return ResultDto.Success();
    }

    async Task<OKCancelEnum> ModifyRepeatAsync(bool isRepeated, SchedulerRecurrenceInfo? schedulerRecurrenceInfo, DateTime recurrenceStartDate)
    {
        _PopupEditRepetition popup = new(isRepeated, schedulerRecurrenceInfo, recurrenceStartDate);
        await NavigationService.PushPopupAsync(popup, true);

        var editRepetitionResult = await popup.PopupClosedTask;

        if (editRepetitionResult == OKCancelEnum.OK)
        {
            // The value goes through the setter, so RepeatText and IsRepeated refresh for the
            // view.
            SchedulerRecurrenceInfo = popup.ViewModel.GetRecurrence();
        }

        return editRepetitionResult;
    }

    public void OnStartDateChanged(DateTime? startDate)
    {
        StartDate = startDate;
        // StartDate is a plain field, so RepeatText, which formats from it, has to be re-raised by
        // hand.
        OnPropertyChanged(nameof(RepeatText));
    }

    /// <summary>
    /// Compares the watermark stored at initialization with the current recurrence's watermark, so
    /// a replacement recurrence with an equal watermark counts as unchanged.
    /// </summary>
    public bool RecurrencePropertiesHasChanged()
        => InitialRecurrencePropertiesWatermark != SchedulerRecurrenceInfo.GetWatermark();

    #endregion
}
