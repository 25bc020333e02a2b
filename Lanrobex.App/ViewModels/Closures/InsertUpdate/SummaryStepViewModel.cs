/*
 * Final summary step of creating or editing a closure. It shows a duration sentence built from the
 * closure range in either the insert or the update wording. When reservations would be cancelled,
 * it requires the user to tick a confirmation. InitializeAsync sets all inputs and clears the
 * tick, and ValidateAll decides whether the step may proceed and supplies the error text.
 */
using System;
using System.Threading.Tasks;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using OneOf.Types;

namespace Lanrobex.App.ViewModels.Closures.InsertUpdate
{
    public class SummaryStepViewModel : ViewModelBase
    {
        private DateTimeRange closureRange;
        public DateTimeRange ClosureRange
        {
            get { return closureRange; }
            set
            {
                SetProperty(ref closureRange, value);
                // DurationText has no storage, so the change is raised here to make bindings
                // re-read it after the range changes.
                OnPropertyChanged(nameof(DurationText));
            }
        }

        private int reservationCountToCancel;
        public int ReservationCountToCancel
        {
            get { return reservationCountToCancel; }
            set
            {
                SetProperty(ref reservationCountToCancel, value);
                // Keeps the confirmation checkbox's visibility in step with the count, since
                // ShouldCheckToValidate derives from it.
                OnPropertyChanged(nameof(ShouldCheckToValidate));
            }
        }

        private bool isInsert;
        public bool IsInsert
        {
            get { return isInsert; }
            set
            {
                SetProperty(ref isInsert, value);
                OnPropertyChanged(nameof(DurationText));
            }
        }

        /// <summary>
        /// For example, a count of 0 needs no tick, while a count of 3 requires IsChecked before
        /// ValidateAll passes.
        /// </summary>
        public bool ShouldCheckToValidate
        {
            get { return ReservationCountToCancel > 0; }
        }

        public string DurationText
        {
            get
            {
                (string startDateFull, string endDateFull) = Helpers.DateTimeRangeHelper.GetDateFullLabels(closureRange);
                // Chooses the insert or the update format string, then fills it with the full
                // start and end labels taken from the range.
                return string.Format(IsInsert
                                    ? Application.Resources.Resources_Strings.ClosureSummary_Description_DurationInsert_Format
                                    : Application.Resources.Resources_Strings.ClosureSummary_Description_DurationUpdateFormat,
                                    startDateFull,
                                    endDateFull);
            }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set { SetProperty(ref isChecked, value); }
        }

        // Constructor
        public SummaryStepViewModel()
        {

        }

        public async Task InitializeAsync(DateTimeRange closureRange, int reservationCountToCancel, bool isInsert)
        {
            ClosureRange = closureRange;
            ReservationCountToCancel = reservationCountToCancel;
            // Cleared on every initialisation so that a tick from an earlier range or reservation
            // count does not carry over.
            IsChecked = false;
            IsInsert = isInsert;

            await Task.CompletedTask;
        }

        public bool ValidateAll(out string errorMessage)
        {
            // Passes with a null message when no reservations are affected or the box is ticked.
            // Otherwise it fails, with the message built from the understood label.
            if (ShouldCheckToValidate == false || IsChecked)
            {
                errorMessage = null;

                return true;
            }

            errorMessage = string.Format(Application.Resources.Resources_Strings.ClosureSummary_Error_CheckUnderstoodFormat,
                                         Application.Resources.Resources_Strings.Generic_Understood);

            return false;
        }
    }
}
