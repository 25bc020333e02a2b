/*
 * Backs a popup that edits a repetition rule. InitializeAsync builds option lists for periodicity,
 * monthly sub-periodicity and weekdays from enums, and preselects values read from an existing
 * SchedulerRecurrenceInfo or, for weekdays, from the start date. Computed Show* flags decide which
 * inputs matter, and the setters of IsRepeated, SelectedPeriodicity and
 * SelectedSubPeriodicityMonth raise change notifications for them. ValidateAll checks only the
 * inputs those flags make relevant. OkCommand and CancelCommand set Result and close all popups.
 * GetRecurrence validates again, throws on failure, and otherwise builds a Syncfusion
 * SchedulerRecurrenceInfo with no end date.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.Maui.Scheduler;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DayOfWeek = System.DayOfWeek;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

public class PopupEditRepetitionViewModel : ViewModelBase
{
    #region Bindable
    private bool isRepeated;
    public bool IsRepeated
    {
        get => isRepeated;
        set
        {
            SetProperty(ref isRepeated, value);
            // The Show* properties have no setters or backing fields, so bindings learn their new
            // values only through these explicit notifications; they are raised even when the
            // value did not change.
            OnPropertyChanged(nameof(ShowPeriodicity));
            OnPropertyChanged(nameof(ShowSubPeriodicityMonth));
            OnPropertyChanged(nameof(ShowDayOfMonth));
            OnPropertyChanged(nameof(ShowSingleDaysOfWeek));
            OnPropertyChanged(nameof(ShowMultipleDaysOfWeek));
        }
    }

    private PeriodicityTextViewModel selectedPeriodicity;
    public PeriodicityTextViewModel SelectedPeriodicity
    {
        get => selectedPeriodicity;
        set
        {
            SetProperty(ref selectedPeriodicity, value);
            // ShowPeriodicity is not raised here because it depends only on IsRepeated.
            OnPropertyChanged(nameof(ShowSubPeriodicityMonth));
            OnPropertyChanged(nameof(ShowDayOfMonth));
            OnPropertyChanged(nameof(ShowSingleDaysOfWeek));
            OnPropertyChanged(nameof(ShowMultipleDaysOfWeek));
        }
    }

    private ObservableCollection<PeriodicityTextViewModel> periodicities = [];
    public ObservableCollection<PeriodicityTextViewModel> Periodicities
    {
        get => periodicities;
        set => SetProperty(ref periodicities, value);
    }

    private SubPeriodicityMonthTextViewModel selectedSubPeriodicityMonth;
    public SubPeriodicityMonthTextViewModel SelectedSubPeriodicityMonth
    {
        get => selectedSubPeriodicityMonth;
        set
        {
            SetProperty(ref selectedSubPeriodicityMonth, value);
            // Only the two flags that read SelectedSubPeriodicityMonth are refreshed; the weekly
            // flag does not depend on it.
            OnPropertyChanged(nameof(ShowDayOfMonth));
            OnPropertyChanged(nameof(ShowSingleDaysOfWeek));
        }
    }

    private ObservableCollection<SubPeriodicityMonthTextViewModel> subPeriodicityMonths = [];
    public ObservableCollection<SubPeriodicityMonthTextViewModel> SubPeriodicityMonths
    {
        get => subPeriodicityMonths;
        set => SetProperty(ref subPeriodicityMonths, value);
    }

    private ObservableCollection<DayOfWeekCheckedViewModel> multipleDaysOfWeek = [];
    public ObservableCollection<DayOfWeekCheckedViewModel> MultipleDaysOfWeek
    {
        get => multipleDaysOfWeek;
        set => SetProperty(ref multipleDaysOfWeek, value);
    }

    private DayOfWeekCheckedViewModel selectedSingleDayOfWeek;
    public DayOfWeekCheckedViewModel SelectedSingleDayOfWeek
    {
        get => selectedSingleDayOfWeek;
        set => SetProperty(ref selectedSingleDayOfWeek, value);
    }

    private ObservableCollection<DayOfWeekCheckedViewModel> singleDaysOfWeek = [];
    public ObservableCollection<DayOfWeekCheckedViewModel> SingleDaysOfWeek
    {
        get => singleDaysOfWeek;
        set => SetProperty(ref singleDaysOfWeek, value);
    }

    /// <summary>
    /// When not repeated, every Show* flag is false, which is why ValidateAll and the GetSelected*
    /// helpers fall back to defaults.
    /// </summary>
    public bool ShowPeriodicity => IsRepeated;

    // SelectedPeriodicity is monthly
    public bool ShowSubPeriodicityMonth => IsRepeated && SelectedPeriodicity?.Value is >= PeriodicityEnum.EachMonth and <= PeriodicityEnum.Each12Months;

    // SelectedSubPeriodicityMonth is SubPeriodicityMonthEnum.XOfMonth
    public bool ShowDayOfMonth => IsRepeated && ShowSubPeriodicityMonth && SelectedSubPeriodicityMonth?.Value == SubPeriodicityMonthEnum.XOfMonth;

    // SelectedSubPeriodicityMonth is SubPeriodicityMonthEnum.FirstOfMonth or SubPeriodicityMonthEnum.LastOfMonth
    public bool ShowSingleDaysOfWeek => IsRepeated && ShowSubPeriodicityMonth && SelectedSubPeriodicityMonth is { Value: SubPeriodicityMonthEnum.FirstOfMonth or SubPeriodicityMonthEnum.LastOfMonth };

    // SelectedPeriodicity is weekly
    public bool ShowMultipleDaysOfWeek => IsRepeated && SelectedPeriodicity?.Value is >= PeriodicityEnum.EachWeek and <= PeriodicityEnum.Each8Weeks;

    /// <summary>
    /// The value is held as text, so non-numeric input can exist until validation; the 1 to 31
    /// range rules are attached by AddValidations in the constructor.
    /// </summary>
    private ValidatableString dayOfMonth = new(true);
    public ValidatableString DayOfMonth
    {
        get => dayOfMonth;
        set => SetProperty(ref dayOfMonth, value);
    }

    /// <summary>
    /// Empty or non-numeric text yields 0, e.g. "12" gives 12 and "abc" gives 0; no range check
    /// happens here, because GetRecurrence validates before this is read.
    /// </summary>
    public int DayOfMonthAsInt => int.TryParse(DayOfMonth.Value, out var dayOfMonthAsInt)
        ? dayOfMonthAsInt
        : 0;
    #endregion Bindable

    #region Commands
    /// <summary>
    /// Because this is an expression-bodied getter, every read creates a new command instance.
    /// </summary>
    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Result is set before the popups are removed, so it already reads Cancel once the
            // popup is gone.
            Result = OKCancelEnum.Cancel;

            await NavigationService.PopAllPopupsAsync(animate: true);
        }
        catch (Exception exc)
        {
            await ExceptionService.HandleExceptionAsync(exc);
        }

        return;
    });

    public ICommand OkCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // On failure the popup stays open and Result keeps its previous value.
            if (!ValidateAll(out string errorMessage))
            {
                DialogService.ShowSnackBar(errorMessage);
                return;
            }

            Result = OKCancelEnum.OK;
            await NavigationService.PopAllPopupsAsync(animate: true);
        }
        catch (Exception exc)
        {
            await ExceptionService.HandleExceptionAsync(exc);
        }
    });
    #endregion Commands

    /// <summary>
    /// Only OkCommand sets OK, so Result stays Cancel whenever the popup closes by any other path.
    /// </summary>
    public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;

    public PopupEditRepetitionViewModel()
    {
        AddValidations();
    }

    private void AddValidations()
    {
        // With allowEquals on both rules, the accepted range is 1 through 31 inclusive; whether a
        // given month has that many days is not checked.
        DayOfMonth.Validations.Add(new IsGreaterThanIntegerStringRule(1, allowEquals: true));
        DayOfMonth.Validations.Add(new IsLowerThanIntegerStringRule(31, allowEquals: true));
    }

    /// <summary>
    /// Does its work synchronously and returns a completed task; the finally block clears IsBusy
    /// and sets IsInitialized even if a step throws.
    /// </summary>
    public Task InitializeAsync(
        bool isRepeated,
        SchedulerRecurrenceInfo schedulerRecurrenceInfo,
        DateTime recurrenceStartDate)
    {
        IsBusy = true;

        try
        {
            IsRepeated = isRepeated;

            #region Periodicity
            // The list is rebuilt from every PeriodicityEnum value, labelled by GetLabel; it must
            // exist before the selection below is matched against it.
            Periodicities = new ObservableCollection<PeriodicityTextViewModel>(EnumExtensions.ListFromEnum((PeriodicityEnum item) => new PeriodicityTextViewModel(item, item.GetLabel())));

            var selectedPeriodicityEnum = schedulerRecurrenceInfo?.GetMatchingPeriodicity();
            // With no recurrence info, no matching periodicity, or no list entry for it, the
            // selection stays null, which ValidateAll reports when the event is repeated.
            SelectedPeriodicity = selectedPeriodicityEnum is null ? null : Periodicities.FirstOrDefault(item => item.Value == selectedPeriodicityEnum.Value);
            #endregion Periodicity

            #region SubPeriodicityMonth
            SubPeriodicityMonths = new ObservableCollection<SubPeriodicityMonthTextViewModel>(EnumExtensions.ListFromEnum((SubPeriodicityMonthEnum item) => new SubPeriodicityMonthTextViewModel(item, item.GetLabel())));

            var selectedSubPeriodicityMonthEnum = schedulerRecurrenceInfo?.GetMatchingSubPeriodicityMonth();
            SelectedSubPeriodicityMonth = selectedSubPeriodicityMonthEnum is null ? null : SubPeriodicityMonths.FirstOrDefault(item => item.Value == selectedSubPeriodicityMonthEnum.Value);
            #endregion SubPeriodicityMonth

            #region MultipleDaysOfWeek
            // When there is no info or no match is returned, only the start date's weekday is
            // checked, e.g. a start on a Tuesday pre-checks Tuesday.
            var checkedDayOfWeeks = schedulerRecurrenceInfo?.GetMatchingDaysOfWeek()
                                 ?? [recurrenceStartDate.DayOfWeek];
            // Names come from the culture returned by GetKnownCulture with the first letter
            // upper-cased; the order follows GetDayOfWeeksSorted.
            MultipleDaysOfWeek = new ObservableCollection<DayOfWeekCheckedViewModel>(
                EnumHelper
                    .GetDayOfWeeksSorted()
                    .Select(dayOfWeek => new DayOfWeekCheckedViewModel(
                        dayOfWeek,
                        ResourceTools.GetKnownCulture().DateTimeFormat.GetDayName(dayOfWeek).FirstCharToUpper(),
                        isChecked: checkedDayOfWeeks.Contains(dayOfWeek)))
                );
            #endregion MultipleDaysOfWeek
            #region SingleDaysOfWeek
            // Every entry starts unchecked, because the single choice is tracked through
            // SelectedSingleDayOfWeek and not through IsChecked.
            SingleDaysOfWeek = new ObservableCollection<DayOfWeekCheckedViewModel>(
                EnumHelper
                    .GetDayOfWeeksSorted()
                    .Select(dayOfWeek => new DayOfWeekCheckedViewModel(
                        dayOfWeek,
                        ResourceTools.GetKnownCulture().DateTimeFormat.GetDayName(dayOfWeek).FirstCharToUpper(),
                        isChecked: false))
                );

            // Falls back to the start date's weekday in the same way as the multiple-day list.
            var singleDayOfWeek = schedulerRecurrenceInfo?.GetMatchingDayOfWeek() ??
                                  recurrenceStartDate.DayOfWeek;
            SelectedSingleDayOfWeek = SingleDaysOfWeek.FirstOrDefault(singleDay => singleDay.Value == singleDayOfWeek);
            #endregion SingleDaysOfWeek

            #region DayOfMonth
            // A missing info or match leaves the text null; it is validated only when
            // ShowDayOfMonth is true.
            DayOfMonth.Value = schedulerRecurrenceInfo?.GetMatchingDayOfMonth()?.ToString();
            #endregion DayOfMonth

            return Task.CompletedTask;
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// https://icalendar.org/iCalendar-RFC-5545/3-8-5-3-recurrence-rule.html
    /// </summary>
    public bool ValidateAll(out string errorMessage)
    {
        // Non repeated
        if (!IsRepeated)
        {
            // A non-repeated event needs no further input, so all other fields are ignored.
            errorMessage = null;
            return true;
        }

        #region Repeated
        // No periodicity selected
        if (ShowPeriodicity && SelectedPeriodicity is null)
        {
            // The checks run in dependency order and return the first failure, e.g. a monthly rule
            // with no sub-periodicity reports only that, even if the day of month is also empty.
            errorMessage = Resources_Strings.EditRepetition_ErrorNoPeriodicitySelected;
            return false;
        }

        // No submonth periodicity selected
        if (ShowSubPeriodicityMonth && SelectedSubPeriodicityMonth is null)
        {
            errorMessage = Resources_Strings.EditRepetition_ErrorNoSubPeriodicityMonthSelected;
            return false;
        }

        // No single day of week selected
        if (ShowSingleDaysOfWeek && SelectedSingleDayOfWeek is null)
        {
            errorMessage = Resources_Strings.EditRepetition_ErrorNoDayOfWeekSelected;
            return false;
        }

        // No days selected
        if (ShowMultipleDaysOfWeek &&
            (MultipleDaysOfWeek is null || !MultipleDaysOfWeek.Any(item => item.IsChecked)))
        {
            // The weekly rule fails when no day is checked; a list built from the start date
            // always has one day checked at first.
            errorMessage = Resources_Strings.EditRepetition_ErrorNoDayOfWeekChecked;
            return false;
        }

        // Day is not sane
        if (ShowDayOfMonth && !DayOfMonth.Validate())
        {
            // Validate runs the two range rules added in AddValidations.
            errorMessage = Resources_Strings.Error_FieldsMissingOrInvalid;
            return false;
        }
        #endregion Repeated

        errorMessage = null;
        return true;
    }

    /// <summary>
    /// Throws if validation fails
    /// </summary>
    public SchedulerRecurrenceInfo GetRecurrence()
    {
        // Validating here ensures that, whenever an input is shown, its selection is non-null
        // before the helpers below dereference it.
        if (!ValidateAll(out string errorMessage))
        {
            throw new OperationException($"Cannot retrieve recurrence because validation failed (reason : {errorMessage})");
        }

        // Non repeated
        if (!IsRepeated)
        {
            // Null tells the caller there is no repetition.
            return null;
        }

        #region Repeated
        var (recurrenceType, interval) = GetSelectedRecurrenceValues();

        // Every field is filled, and helpers return placeholders for hidden inputs, e.g. a weekly
        // rule gets DayOfMonth 1, Week 0 and DayOfWeek 2 along with its checked WeekDays.
        return new SchedulerRecurrenceInfo
        {
            RecurrenceType = recurrenceType,
            Interval = interval,
            RecurrenceRange = SchedulerRecurrenceRange.NoEndDate,

            WeekDays = GetSelectedWeekDays(),
            DayOfMonth = GetSelectedDayOfMonth(),
            Week = GetSelectedWeek(),
            DayOfWeek = GetSelectedDayOfWeek(),
        };
        #endregion Repeated
    }

    private int GetSelectedDayOfWeek()
    {
        var dayOfWeek = DayOfWeek.Monday;

        if (ShowSingleDaysOfWeek)
        {
            dayOfWeek = SelectedSingleDayOfWeek.Value;
        }

        // System.DayOfWeek numbers Sunday as 0, so adding 1 gives Sunday 1 through Saturday 7;
        // e.g. Wednesday (3) becomes 4, and the Monday default becomes 2.
        return (int)dayOfWeek + 1;
    }

    private int GetSelectedWeek()
    {
        if (ShowSubPeriodicityMonth)
        {
            // Together with GetSelectedDayOfWeek, FirstOfMonth on a Friday yields Week 1 and
            // DayOfWeek 6, while XOfMonth leaves Week 0 and relies on DayOfMonth.
            return SelectedSubPeriodicityMonth.Value switch
            {
                SubPeriodicityMonthEnum.XOfMonth => 0, // nullable (default : 0) 0 : Every, 1 : First, 2 : Second, 3 : Third, 4 : Fourth, -1 : Last
                SubPeriodicityMonthEnum.FirstOfMonth => 1,
                SubPeriodicityMonthEnum.LastOfMonth => -1,
                _ => throw new NotImplementedException($"Unexpected SelectedSubPeriodicityMonth value '{SelectedSubPeriodicityMonth.Value}'"),
            };
        }

        return 0;
    }

    private int GetSelectedDayOfMonth()
    {
        if (ShowDayOfMonth)
        {
            return DayOfMonthAsInt;
        }

        // Placeholder used whenever the day-of-month input is hidden.
        return 1;
    }

    private SchedulerWeekDays GetSelectedWeekDays()
    {
        if (!ShowMultipleDaysOfWeek)
        {
            return default;
        }

        var result = default(SchedulerWeekDays);
        foreach (var dayOfWeek in MultipleDaysOfWeek.Where(dayOfWeek => dayOfWeek.IsChecked))
        {
            // Checked days are OR-ed into one flags value, e.g. Monday and Thursday checked give
            // Monday | Thursday.
            result |= ConvertDayOfWeekToWeekDays(dayOfWeek.Value);
        }

        return result;
    }

    private (SchedulerRecurrenceType RecurrenceType, int Interval) GetSelectedRecurrenceValues()
    {
        // Each choice maps to a recurrence type plus an interval, e.g. Each3Months gives Monthly
        // with interval 3; any enum value not listed throws.
        return SelectedPeriodicity.Value switch
        {
            PeriodicityEnum.EachWeek => (SchedulerRecurrenceType.Weekly, 1),
            PeriodicityEnum.Each2Weeks => (SchedulerRecurrenceType.Weekly, 2),
            PeriodicityEnum.Each3Weeks => (SchedulerRecurrenceType.Weekly, 3),
            PeriodicityEnum.Each4Weeks => (SchedulerRecurrenceType.Weekly, 4),
            PeriodicityEnum.Each5Weeks => (SchedulerRecurrenceType.Weekly, 5),
            PeriodicityEnum.Each6Weeks => (SchedulerRecurrenceType.Weekly, 6),
            PeriodicityEnum.Each7Weeks => (SchedulerRecurrenceType.Weekly, 7),
            PeriodicityEnum.Each8Weeks => (SchedulerRecurrenceType.Weekly, 8),
            PeriodicityEnum.EachMonth => (SchedulerRecurrenceType.Monthly, 1),
            PeriodicityEnum.Each2Months => (SchedulerRecurrenceType.Monthly, 2),
            PeriodicityEnum.Each3Months => (SchedulerRecurrenceType.Monthly, 3),
            PeriodicityEnum.Each4Months => (SchedulerRecurrenceType.Monthly, 4),
            PeriodicityEnum.Each6Months => (SchedulerRecurrenceType.Monthly, 6),
            PeriodicityEnum.Each9Months => (SchedulerRecurrenceType.Monthly, 9),
            PeriodicityEnum.Each12Months => (SchedulerRecurrenceType.Monthly, 12),
            _ => throw new NotImplementedException($"Unexpected PeriodicityEnum '{SelectedPeriodicity.Value}'"),
        };
    }

    public static string ConvertDayOfWeekToRuleString(DayOfWeek dayOfWeek)
    {
        // Produces the two-letter weekday codes used in the iCalendar BYDAY rule part; values
        // outside the seven defined days throw.
        return dayOfWeek switch
        {
            DayOfWeek.Sunday => "SU",
            DayOfWeek.Monday => "MO",
            DayOfWeek.Tuesday => "TU",
            DayOfWeek.Wednesday => "WE",
            DayOfWeek.Thursday => "TH",
            DayOfWeek.Friday => "FR",
            DayOfWeek.Saturday => "SA",
            _ => throw new NotImplementedException($"Unexpected DayOfWeek '{dayOfWeek}'"),
        };
    }

    public static SchedulerWeekDays ConvertDayOfWeekToWeekDays(DayOfWeek dayOfWeek)
    {
        // GetSelectedWeekDays uses this to turn each checked day into a single flag; an undefined
        // value cast to DayOfWeek throws.
        return dayOfWeek switch
        {
            DayOfWeek.Sunday => SchedulerWeekDays.Sunday,
            DayOfWeek.Monday => SchedulerWeekDays.Monday,
            DayOfWeek.Tuesday => SchedulerWeekDays.Tuesday,
            DayOfWeek.Wednesday => SchedulerWeekDays.Wednesday,
            DayOfWeek.Thursday => SchedulerWeekDays.Thursday,
            DayOfWeek.Friday => SchedulerWeekDays.Friday,
            DayOfWeek.Saturday => SchedulerWeekDays.Saturday,
            _ => throw new NotImplementedException($"Unexpected DayOfWeek '{dayOfWeek}'"),
        };
    }
}
