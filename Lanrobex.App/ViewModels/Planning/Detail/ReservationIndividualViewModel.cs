/*
 * Shows the one reservation of a single regular appointment, along with the client's phone and
 * email, and lets the user email, call, text or add a note. InitializeAsync stores the appointment
 * id and the client-click handler, then ReloadAsync reads the appointment's cancel flag. It builds
 * the reservation through ReservationsGroupViewModel.GetReservationsAsync and looks up the client
 * to fill the contact fields. The add-note command and the note callback both rerun ReloadAsync,
 * which reads RegularAppointmentId and OnClientClickedHandler, so InitializeAsync has to run
 * first.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Notes.Detail;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Interfaces.Services;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Planning.Detail
{
    public class ReservationIndividualViewModel : ViewModelBase
    {
        private ScheduleReservationViewModel reservation;
        private bool isAppointmentCanceled;
        private string phone1;
        private string email;
        
        // Props
        public Guid RegularAppointmentId { get; set; }
        /// <summary>
        /// Passed into each built reservation view model, so clicks on the client are routed back
        /// to whoever called InitializeAsync.
        /// </summary>
        public Func<ScheduleReservationViewModel, Task> OnClientClickedHandler { get; set; }
        
        public ScheduleReservationViewModel Reservation
        {
            get => reservation;
            set => this.SetProperty(ref reservation, value);
        }

        public bool IsAppointmentCanceled
        {
            get => isAppointmentCanceled;
            set => this.SetProperty(ref isAppointmentCanceled, value);
        }

        public string Phone1
        {
            get => phone1;
            set => this.SetProperty(ref phone1, value);
        }

        public string Email
        {
            get => email;
            set => this.SetProperty(ref email, value);
        }

        // Commands
        public ICommand EmailCommand => new AsyncRelayCommand(async () =>
        {
            // Each read of a command property builds a new AsyncRelayCommand; failures to open the
            // mail app go to ExceptionService instead of escaping the command.
            try
            {
                await OpenUrlService.TryOpenEmail(Email);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
        
        public ICommand Phone1Command => new AsyncRelayCommand(async () =>
        {
            try
            {
                await OpenUrlService.TryOpenPhone(Phone1);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
        
        public ICommand SendSMS1Command => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The text has an empty body and a one-item recipient list holding Phone1, which
                // is null when no client was found.
                await OpenUrlService.TryOpenSmsAsync(string.Empty, new List<string>() { Phone1 });
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
        
        public ICommand AddNoteCommand => new AsyncRelayCommand(async () =>
        {
            // Reservation must be loaded before this runs, since its ReservationId is the only id
            // handed to the note page; if it is not, the exception goes to ExceptionService.
            try
            {
                // Open page
                var parameter = new InsertNoteOnReservationParameter(new List<Guid>()
                {
                    Reservation.ReservationId,
                });
                var page = new NotePage(parameter);
                // Waits for the note page's result; any outcome other than Unchanged reloads so
                // the new or edited note shows.
                var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page, true);
                
                // Process result
                if (result != ContentActionExEnum.Unchanged)
                {
                    await ReloadAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
        
        // Constructors
        public ReservationIndividualViewModel()
        {

        }
        
        // Methods
        public async Task InitializeAsync(Guid regularAppointmentId, Func<ScheduleReservationViewModel, Task> onClientClickedHandler)
        {
            // Stored before the reload because ReloadAsync, and every later reload, reads these
            // two properties.
            this.RegularAppointmentId = regularAppointmentId;
            this.OnClientClickedHandler = onClientClickedHandler;
            
            await ReloadAsync();
        }
        
        private async Task ReloadAsync()
        {
            // Find objects
            var regularAppointmentEntity = await this.ReservationService.FindRegularAppointmentAsync(this.RegularAppointmentId);
            this.IsAppointmentCanceled = regularAppointmentEntity.IsCanceled;
            
            // Handing OnNoteChangedAsync down as the note callback makes a note edit inside the
            // reservation reload this whole view model.
            var reservations = await ReservationsGroupViewModel.GetReservationsAsync(AppointmentTypeEnum.Regular, this.RegularAppointmentId, this.OnClientClickedHandler, this.OnNoteChangedAsync);
            // An individual appointment may hold zero or one reservation; two or more throws to
            // the caller, while zero leaves reservation null.
            if (reservations.Count > 1)
            {
                throw new UnexpectedResultException($"More than 1 reservation has been found on RegularAppointment with Id='{this.RegularAppointmentId}'. It is unexpected from an individual appointment.");
            }
            var reservation = reservations.FirstOrDefault();
            
            // With no reservation the client lookup is skipped, so Phone1 and Email both become
            // null.
            var clientEntity = reservation == null ? null : await this.ClientService.FindAsync(reservation.ClientId);
                
            // Fill it
            this.Phone1 = clientEntity?.Phone1;
            this.Email = clientEntity?.Email;
            
            this.Reservation = reservation;
        }
        
        public async Task OnNoteChangedAsync(Guid noteId)
        {
            try
            {
                // This method is the note view models' change callback, so reload failures are
                // reported here rather than thrown back into them.
                await ReloadAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        }
    }
}
