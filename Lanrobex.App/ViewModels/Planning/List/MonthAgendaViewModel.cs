/*
 * Shows the appointments that fall on one chosen day, filtered from a larger collection the caller
 * passes in. InitializeAsync sets the date first, which also refreshes IsToday, and then builds
 * the filtered list; a null date leaves the list empty.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Planning.List
{
    public class MonthAgendaViewModel : ViewModelBase
    {
        #region Properties

        private List<ScheduleAppointmentViewModel> appointments = [];
        public List<ScheduleAppointmentViewModel> Appointments
        {
            get => appointments;
            set => SetProperty(ref appointments, value);
        }

        private DateTime? selectedDate;

        public DateTime? SelectedDate
        {
            get => selectedDate;
            set
            {
                // SetProperty returns true when the value has changed
                if (SetProperty(ref selectedDate, value))
                {
                    // Raise other notification after SetProperty is called
                    OnPropertyChanged(nameof(IsToday));
                }
            }
        }

        /// <summary>
        /// Compares only the date part, so a selected time such as 14:30 today still gives true; no
        /// date gives false.
        /// </summary>
        public bool IsToday
        {
            get
            {
                if (selectedDate is not null)
                {
                    return selectedDate.Value.Date == DateTime.Today;
                }
                return false;
            }
        }

        #endregion

        public MonthAgendaViewModel() : base()
        {
        }

        /// <summary>
        /// The finally block clears IsBusy and sets IsInitialized even if the filtering throws.
        /// </summary>
        public async Task InitializeAsync(ObservableCollection<ScheduleAppointmentViewModel> appointments, DateTime? selectedDate)
        {
            IsBusy = true;

            try
            {
                SelectedDate = selectedDate;
                // A null date skips the service call and yields an empty list instead of throwing
                // on Value.
                Appointments = selectedDate is not null ? ReservationService.GetAppointmentsAtDate(selectedDate.Value, appointments) : [];
                // The method finishes synchronously, because nothing else in it is awaited.
                await Task.CompletedTask;
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }
    }
}
