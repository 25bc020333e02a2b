/*
 * Holds one selectable day in the appointment picker: its date, time range and the flags that
 * decide whether it can be toggled. IsEnabled combines those flags and is raised again whenever
 * IsChecked, CanBeEnabled or CanBeChecked actually changes. ModifyCommand lets the user edit the
 * time range of this day alone.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared.Time;
using Lanrobex.App.Views.Shared.Time;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;

public class DateViewModel : ViewModelBase
{
    #region Variables
    
    /// <summary>
    /// As built by CreateMultipleIndividualAppointmentsViewModel, this is the day at midnight; the
    /// times live in StartTime and EndTime.
    /// </summary>
    private DateTime startDate;
    private TimeSpan startTime;
    private TimeSpan endTime;
    private bool isExpired;
    private bool isChecked;
    private bool canBeEnabled;
    private bool canBeChecked;
    
    #endregion

    #region Properties

    public DateTime StartDate
    {
        get => startDate;
        set => SetProperty(ref startDate, value);
    }
    
    public TimeSpan StartTime
    {
        get => startTime;
        set => SetProperty(ref startTime, value);
    }
    
    public TimeSpan EndTime
    {
        get => endTime;
        set => SetProperty(ref endTime, value);
    }
    
    public bool IsExpired
    {
        get => isExpired;
        set => SetProperty(ref isExpired, value);
    }
    
    public bool IsChecked
    {
        get => isChecked;
        set
        {
            // Only a real change raises IsEnabled again.
            if (SetProperty(ref isChecked, value))
            {
                OnPropertyChanged(nameof(IsEnabled));
            }
        }
    }

    /// <summary>
    /// A checked day stays enabled so it can be unchecked. Otherwise it needs both CanBeEnabled and
    /// CanBeChecked, since &amp;&amp; binds tighter than ||.
    /// </summary>
    public bool IsEnabled => IsChecked || CanBeEnabled && CanBeChecked;
        
    public bool CanBeEnabled
    {
        get => canBeEnabled;
        set
        {
            if (SetProperty(ref canBeEnabled, value))
            {
                OnPropertyChanged(nameof(IsEnabled));
            }
        }
    }
    
    public bool CanBeChecked
    {
        get => canBeChecked;
        set
        {
            if (SetProperty(ref canBeChecked, value))
            {
                OnPropertyChanged(nameof(IsEnabled));
            }
        }
    }
    
    #endregion
    
    #region Constructor
    
    /// <summary>
    /// Assigns through the setters, so change notifications fire during construction.
    /// </summary>
    public DateViewModel(DateTime startDate, TimeSpan startTime, TimeSpan endTime, 
        bool isExpired, bool isChecked, bool canBeEnabled, bool canBeChecked)
    {
        StartDate = startDate;
        StartTime = startTime;
        EndTime = endTime;
        IsExpired = isExpired;
        IsChecked = isChecked;
        CanBeEnabled = canBeEnabled;
        CanBeChecked = canBeChecked;
    }
    
    #endregion
    
    #region Commands

    /// <summary>
    /// Opens a time-range popup seeded with the current times and waits for it to close. Only an OK
    /// result copies the popup's times back, and any exception goes to the exception service.
    /// </summary>
    public ICommand ModifyCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var viewModel = new PopupTimeSpanSelectorViewModel(
                title: Resources_Strings.CreateMultipleIndividualAppointments_PopupTimeSpanTitle,
                startTime: StartTime,
                endTime: EndTime);
            var popup = new _PopupTimeSpanSelector(viewModel);
            await NavigationService.PushPopupAsync(popup, true);
            bool result = await popup.PopupClosedTask == OKCancelEnum.OK;
            if (result)
            {
                StartTime = viewModel.StartTime;
                EndTime = viewModel.EndTime;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
    
    #endregion
}
