/*
 * Backs a popup where the user picks a start and an end time of day, then confirms or cancels. The
 * constructor seeds both times and the read-only flag, and uses generic resource strings for any
 * header text passed as null. When the start picker moves, the end moves by the same amount and is
 * clamped to the day. Changes send ripple messages on the two tokens. OK checks that the start is
 * not after the end before it sets Result and closes all popups.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Shared.Time
{
    public class PopupTimeSpanSelectorViewModel : ViewModelBase
    {
        #region ExecuteRippleMessageToken

        /// <summary>
        /// Each instance creates its own pair of tokens, so recipients registered on them can tell
        /// the start-picker ripple from the end-picker ripple and from other popups.
        /// </summary>
        public MessageToken ExecuteRippleStartTimeMessageToken { get; } = new MessageToken();
        public MessageToken ExecuteRippleEndTimeMessageToken { get; } = new MessageToken();

        #endregion

        #region Attributes
        private string title;
        private string startTimeHeaderText;
        private string endTimeHeaderText;
        private bool isDateReadonly;

        private TimeSpan startTime;
        private TimeSpan endTime;
        /// <summary>
        /// This is a public field, not a notifying property. It stays Cancel unless OkCommand
        /// passes validation.
        /// </summary>
        public OKCancelEnum Result = OKCancelEnum.Cancel;
        #endregion

        #region Properties
        public string Title
        {
            get { return title; }
            set
            {
                SetProperty(ref title, value);
            }
        }

        public string StartTimeHeaderText
        {
            get { return startTimeHeaderText; }
            set
            {
                SetProperty(ref startTimeHeaderText, value);
            }
        }

        public string EndTimeHeaderText
        {
            get { return endTimeHeaderText; }
            set
            {
                SetProperty(ref endTimeHeaderText, value);
            }
        }

        public bool IsDateReadonly
        {
            get { return isDateReadonly; }
            set
            {
                SetProperty(ref isDateReadonly, value);
            }
        }

        public TimeSpan StartTime
        {
            get { return startTime; }
            set
            {
                SetProperty(ref startTime, value);
            }
        }

        public TimeSpan EndTime
        {
            get { return endTime; }
            set
            {
                SetProperty(ref endTime, value);
            }
        }
        #endregion

        #region Constructors
        public PopupTimeSpanSelectorViewModel(string title, TimeSpan startTime, TimeSpan endTime, bool isDateReadonly = false, string startTimeHeaderText = null, string endTimeHeaderText = null)
        {
            this.Title = title;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.IsDateReadonly = isDateReadonly;

            this.StartTimeHeaderText = startTimeHeaderText ?? Resources_Strings.Generic_StartTime;
            this.EndTimeHeaderText = endTimeHeaderText ?? Resources_Strings.Generic_EndTime;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Moving the start keeps the span by shifting the end by the same delta. For example,
        /// start 08:00 to 09:30 moves end 17:00 to 18:30. End 23:00 shifted by +2h would be 25:00,
        /// so it clamps to 23:59:59. End 02:00 shifted by -4h clamps to 00:00.
        /// </summary>
        public async Task OnPickerStartTimeChangedAsync(TimeSpan pickerStartTime)
        {
            try
            {                
                // The delta must be taken before StartTime is overwritten, otherwise it would
                // always be zero.
                var diff = pickerStartTime - StartTime;
                StartTime = pickerStartTime;                               
                // A picker event that repeats the current value changes nothing and sends no
                // ripple.
                if (diff != TimeSpan.Zero)
                {
                    var newEndTime = EndTime + diff;
                    if (newEndTime < TimeSpan.Zero)
                        newEndTime = TimeSpan.Zero;                    
                    if (newEndTime > new TimeSpan(23, 59, 59))
                        newEndTime = new TimeSpan(23, 59, 59);
                    
                    EndTime = newEndTime;
                    // Both pickers ripple because both values changed.
                    WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleEndTimeMessageToken);
                    WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleStartTimeMessageToken);
                }
            }
            catch (Exception exc)
            {
                await ExceptionService.HandleExceptionAsync(exc);
            }
        }

        /// <summary>
        /// Changing the end never adjusts the start, so the end can fall before the start. Only
        /// ValidateAll on OK catches that.
        /// </summary>
        public async Task OnPickerEndTimeChangedAsync(TimeSpan pickerEndTime)
        {
            try
            {
                EndTime = pickerEndTime;
                WeakReferenceMessenger.Default.Send<ExecuteRipple, MessageToken>(ExecuteRippleEndTimeMessageToken);
            }
            catch (Exception exc)
            {
                await ExceptionService.HandleExceptionAsync(exc);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// The expression body builds a new command each time the property is read.
        /// </summary>
        public ICommand CancelCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                Result = OKCancelEnum.Cancel;
                await NavigationService.PopAllPopupsAsync(true);
            }
            catch (Exception exc)
            {
                await ExceptionService.HandleExceptionAsync(exc);
            }
        });

        public ICommand OkCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                string? errorMessage;
                // On failure the snackbar shows the reason and the popup stays open with Result
                // unchanged.
                if (!ValidateAll(out errorMessage))
                {
                    DialogService.ShowSnackBar(errorMessage);
                    return;
                }

                Result = OKCancelEnum.OK;
                await NavigationService.PopAllPopupsAsync(true);
            }
            catch (Exception exc)
            {
                await ExceptionService.HandleExceptionAsync(exc);
            }
        });

        #endregion

        /// <summary>
        /// Equal times pass; only a start strictly later than the end fails. errorMessage is null
        /// whenever the method returns true.
        /// </summary>
        private bool ValidateAll(out string? errorMessage)
        {
            if (this.StartTime > this.EndTime)
            {
                errorMessage = Resources_Strings.Error_StartTimeShouldBeLessThanEndTime;                
                return false;
            }

            errorMessage = null;
            return true;
        }
    }
}
