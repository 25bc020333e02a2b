/*
 * Holds the date and time part of an appointment editor: one start date plus start and end times
 * on that same day, checked against the organisation's closure periods. InitializeAsync must run
 * first; it keeps the initial values, loads the closures and evaluates the start. A change to the
 * date or to EndTime re-runs the closure check, which fills either the warning or the error
 * message depending on BehaviorWhenStartingDuringClosure. The picker handlers shift the times and
 * send ripple messages keyed by per-instance tokens, while ValidateAll, HasDateTimeChanged and
 * GetDurationInMinutes serve the caller.
 */
using Lanrobex.Application.Responses;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Extensions;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Domain.Models;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;
public class EditAppointmentDateViewModel : ViewModelBase
{
    /// <summary>
    /// Invoked with the new value each time StartDate.Value changes, after the closure check has
    /// run.
    /// </summary>
    public Action<DateTime?>? OnStartDateChanged { get; set; }

    #region Properties
    private bool isRepeated;
    public bool IsRepeated { get => isRepeated; set => SetProperty(ref isRepeated, value); }

    private bool isDateReadonly;
    public bool IsDateReadonly { get => isDateReadonly; set => SetProperty(ref isDateReadonly, value); }

    /// <summary>
    /// With auto-validation off, the date is validated only when ValidateStartDateTime calls
    /// Validate.
    /// </summary>
    private ValidatableObject<DateTime?> startDate = new(default, autoValidateOnValueChanged: false);
    public ValidatableObject<DateTime?> StartDate => startDate;

    /// <summary>
    /// Both take the date part of StartDate and add a time of day, so the date at 00:00 plus a
    /// StartTime of 09:30 gives that day at 09:30; both are null while no date is set.
    /// </summary>
    public DateTime? StartDateTime => StartDate.Value?.Date.Add(StartTime);
    public DateTime? EndDateTime => StartDate.Value?.Date.Add(EndTime);

    private TimeSpan startTime;
    public TimeSpan StartTime { get => startTime; set => SetProperty(ref startTime, value); }

    private TimeSpan endTime;
    public TimeSpan EndTime { get => endTime; set => SetProperty(ref endTime, value); }

    private string? errorDateTimeMessage;
    public string? ErrorDateTimeMessage { get => errorDateTimeMessage; set => SetProperty(ref errorDateTimeMessage, value); }

    private string? warningDateTimeMessage;
    public string? WarningDateTimeMessage { get => warningDateTimeMessage; set => SetProperty(ref warningDateTimeMessage, value); }

    /// <summary>
    /// Stays empty until InitializeAsync loads it, so until then no start falls in a closure.
    /// </summary>
    private List<DateTimeRange> ClosureRanges = new();
    public MessageToken ExecuteRippleStartTimeMessageToken { get; } = new MessageToken();
    public MessageToken ExecuteRippleEndTimeMessageToken { get; } = new MessageToken();
    #endregion

    public EditAppointmentDateViewModel()
    {
        StartDate.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(StartDate.Value))
            {
                EvaluateStartDateTime();
                OnStartDateChanged?.Invoke(StartDate.Value);
            }
        };

        // StartTime is not watched, so a new start time is re-checked only when the start picker's
        // shift actually changes EndTime.
        PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(EndTime))
            {
                EvaluateStartDateTime();
            }
        };
    }

    /// <summary>
    /// Prevent turns a start inside a closure into an error; any other value keeps it as a warning.
    /// </summary>
    private WarnOrPreventEnum BehaviorWhenStartingDuringClosure;

    public async Task OnPickerStartTimeChangedAsync(TimeSpan pickerStartTime)
    {
        try
        {
            // Shifting the end by the same amount keeps the duration: start 09:00, end 10:00,
            // picker 09:30 gives a shift of 00:30 and a new end of 10:30.
            TimeSpan ecart = pickerStartTime - StartTime;
            // Update StartTime property
            StartTime = pickerStartTime;
            if (ecart != TimeSpan.Zero)
            {
                // Update EndTime
                TimeSpan endTime = EndTime + ecart;
                // The end is kept within one day; moving a 09:00 to 10:00 slot to 23:30 would give
                // 24:30, which is clamped to 23:59:59.
                if (endTime < TimeSpan.Zero)
                    endTime = TimeSpan.Zero;
                if (endTime > new TimeSpan(23, 59, 59))
                    endTime = new TimeSpan(23, 59, 59);
                EndTime = endTime;

                // Both tokens are sent because both fields changed, and each token reaches only
                // the listener for its own field.
                WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleStartTimeMessageToken);
                WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleEndTimeMessageToken);
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    }
    public async Task OnPickerEndTimeChangedAsync(TimeSpan pickerEndTime)
    {
        try
        {
            // Only the end moves, so the end may now be before the start; ValidateAll rejects that
            // case.
            EndTime = pickerEndTime;
            WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleEndTimeMessageToken);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    }

    /// <summary>
    /// Snapshot compared by HasDateTimeChanged.
    /// </summary>
    public TimeSpan InitialStartTime;
    public TimeSpan InitialEndTime;
    public DateTime InitialStartDate;
    public async Task InitializeAsync(DateTime startDate, TimeSpan startTime, TimeSpan endTime, bool isDateReadonly, bool isRepeated, WarnOrPreventEnum behaviorWhenStartingDuringClosure)
    {
        InitialStartDate = startDate;
        InitialStartTime = startTime;
        InitialEndTime = endTime;
        // Setting the date fires the StartDate handler, which evaluates the start before the
        // closures are loaded and invokes OnStartDateChanged; the evaluation after loading
        // corrects the result.
        StartDate.Value = startDate;
        StartTime = startTime;
        EndTime = endTime;
        IsDateReadonly = isDateReadonly;
        IsRepeated = isRepeated;
        BehaviorWhenStartingDuringClosure = behaviorWhenStartingDuringClosure;

        var allClosures = await OrganisationDataService.GetAllClosuresAsync(new ClosureFilter { IncludeDeleted = false });
        ClosureRanges = allClosures.Select(closure => new DateTimeRange(closure.StartDate, closure.EndDate)).ToList();

        EvaluateStartDateTime();
    }

    public void OnIsRepeatedChanged(bool isRepeated)
    {
        IsRepeated = isRepeated;
    }

    internal ResultDto ValidateAll()
    {
        // Equal start and end times pass, so a zero-length slot is accepted.
        if (StartTime > EndTime)
            return ResultDto.Fail(Resources_Strings.EditAppointment_Error_StartTimeShouldBeLessThanEndTime);
        var res = ValidateStartDateTime();
        if (!res.Succeeded)
            return res;
        return ResultDto.Success();
    }

    public ResultDto ValidateStartDateTime()
    {
        var isDateValid = StartDate.Validate();
        if (!isDateValid)
            return ResultDto.Fail(Resources_Strings.Error_Date_Invalid);
        if (StartDateTime is null)
            return ResultDto.Success();
        // Only the start instant is checked against closures. Under Prevent the result fails;
        // otherwise it succeeds but carries the message, which EvaluateStartDateTime reads as a
        // warning.
        if (ClosureRanges.AnyContains(StartDateTime.Value))
            return new ResultDto { Succeeded = BehaviorWhenStartingDuringClosure != WarnOrPreventEnum.Prevent, Message = Resources_Strings.EditAppointment_Error_CannotCreateDuringClosure };
        return ResultDto.Success();
    }

    private void EvaluateStartDateTime()
    {
        var dateTimeValidation = ValidateStartDateTime();
        // A successful result that carries a message becomes the warning, and a failed one becomes
        // the error.
        WarningDateTimeMessage = dateTimeValidation.Succeeded ? dateTimeValidation.Message : null;
        ErrorDateTimeMessage = !dateTimeValidation.Succeeded ? dateTimeValidation.Message : null;
    }

    public bool HasDateTimeChanged()
    {
        // The current date is compared with both its date and its time of day.
        if (InitialEndTime == EndTime && InitialStartTime == StartTime && InitialStartDate == StartDate.Value)
            return false;
        return true;
    }

    public int GetDurationInMinutes()
    {
        // Convert.ToInt32 rounds to the nearest minute; 09:00 to 10:30 gives 90, and an end before
        // the start gives a negative value.
        return Convert.ToInt32(EndTime.Subtract(StartTime).TotalMinutes);
    }

    public bool HasWarning(out string warningDescription)
    {
        // The fixed closure text is returned, not the stored warning message, and the out value is
        // null when there is no warning.
        if (!string.IsNullOrEmpty(WarningDateTimeMessage))
        {
            warningDescription = Resources_Strings.EditAppointment_Error_StartDateIsDuringClosure;
            return true;
        }
        warningDescription = null;
        return false;
    }
}
