/*
 * Backs a page where the user picks a start and end date-time, valid only when the end is strictly
 * after the start. Each setter also raises a change for IsValid, so bound controls such as the OK
 * button refresh. OkCommand returns without navigating when the range is invalid, and otherwise
 * stores the range and pops the page. Cancel sets Result to null and pops.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.ViewModels.Shared.SelectableDateTimeRange;

/// <summary>
/// View model of SelectableDateTimeRangePage: chooses a start and an end; <see cref="Result"/> is null when cancelled.
/// </summary>
public class SelectableDateTimeRangeViewModel : ViewModelBase
{
    private DateTime startDateTime;
    private DateTime endDateTime;

    public SelectableDateTimeRangeViewModel(string title, DateTime startDateTime, DateTime endDateTime)
    {
        Title = title;
        this.startDateTime = startDateTime;
        this.endDateTime = endDateTime;
    }

    public string Title { get; }

    public DateTime StartDateTime
    {
        get => startDateTime;
        set
        {
            SetProperty(ref startDateTime, value);
            // IsValid is computed, so without this notification the view would keep showing its
            // state from before the change.
            OnPropertyChanged(nameof(IsValid));
        }
    }

    public DateTime EndDateTime
    {
        get => endDateTime;
        set
        {
            SetProperty(ref endDateTime, value);
            OnPropertyChanged(nameof(IsValid));
        }
    }

    /// <summary>
    /// Equal values are invalid: a range from 10:00 to 10:00 is rejected.
    /// </summary>
    public bool IsValid => EndDateTime > StartDateTime;

    public DateTimeRange? Result { get; private set; }

    public ICommand OkCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            if (!IsValid)
            {
                return;
            }

            Result = new DateTimeRange(StartDateTime, EndDateTime);
            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = null;
            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
}
