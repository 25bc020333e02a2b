/*
 * Lets the user decide what happens to reservations on appointments inside a date range.
 * InitializeAsync loads the planning for the range, keeps only regular appointments that carry
 * reservations, and groups them into one AppointmentList per start date. It then listens for
 * appointment selection messages. Each relevant selection change re-announces the selected counts
 * and broadcasts a SelectionChanged message under this view model's MessageToken. Action picks one
 * of three modes, and the two Get…ToCancel methods combine Action with the current selection, so
 * they reflect real data only after InitializeAsync has run.
 */
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Planning.List;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using System.Collections.Generic;
using Lanrobex.Application.Extensions;
using System.Windows;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.ViewModels.Closures.InsertUpdate
{
    public class CancelReservationsStepViewModel : ViewModelBase
    {
        /// <summary>
        /// These are the accepted values of Action. ValidateAll only rejects an empty Action, so
        /// any other string passes validation but makes both Get…ToCancel methods throw
        /// NotImplementedException.
        /// </summary>
        public const string Action_CancelAll = "CancelAll";
        public const string Action_KeepAll = "KeepAll";
        public const string Action_LetMeChoose = "LetMeChoose";

        /// <summary>
        /// This holds one group per calendar day. InitializeAsync replaces the whole list through
        /// the setter rather than editing it in place.
        /// </summary>
        private List<AppointmentList> appointmentLists = new();

        /// <summary>
        /// This is recomputed on every read and sums reservations over every grouped appointment,
        /// selected or not. For example, appointments holding 3, 1 and 2 reservations give 6.
        /// </summary>
        public int ReservationCount
        {
            get
            {
                return AppointmentLists.SelectMany(list => list).Sum(appointment => appointment.ScheduleAppointmentViewModel.ReservationCount);
            }
        }

        /// <summary>
        /// This is the same sum restricted to selected appointments. With the 3, 1, 2 example and
        /// only the first and last selected, it gives 5. Its change notification comes from
        /// RaiseSelectionChanged, not from this property.
        /// </summary>
        public int SelectedReservationCount
        {
            get
            {
                return AppointmentLists.SelectMany(list => list).Where(appointment => appointment.IsSelected).Sum(appointment => appointment.ScheduleAppointmentViewModel.ReservationCount);
            }
        }

        public int SelectedAppointmentCount
        {
            get
            {
                // This counts appointments, not reservations, so the example above gives 2.
                return AppointmentLists.SelectMany(list => list).Where(appointment => appointment.IsSelected).Count();
            }
        }

        public List<AppointmentList> AppointmentLists
        {
            get
            {
                return this.appointmentLists;
            }
            set
            {
                SetProperty(ref this.appointmentLists, value);
                // ReservationCount is derived from the lists, so a new set of lists must announce
                // it explicitly. The selected counts are announced separately by
                // RaiseSelectionChanged.
                OnPropertyChanged(nameof(ReservationCount));
            }
        }

        /// <summary>
        /// The field defaults to CancelAll, so validation passes even if the user never touches the
        /// choice.
        /// </summary>
        private string action = Action_CancelAll;
        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                SetProperty(ref this.action, value);
            }
        }

        public async Task InitializeAsync(DateTimeRange dateTimeRange)
        {
            // The CommunityToolkit messenger rejects a second registration of the same recipient
            // for the same message type. Unregistering first lets InitializeAsync run more than
            // once, and it also silences selection messages while the lists are rebuilt.
            this.UnsubscribeSelectionChanged();

            var appointments = await PlanningViewModel.BuildAppointmentsAsync(dateTimeRange.StartDateTime, dateTimeRange.EndDateTime);
            var appointmentLists = new List<AppointmentList>();

            // We're not interested in closures, so we filter them out
            foreach (var appointmentOrClosure in appointments.Where(appointmentOrClosure => appointmentOrClosure.AppointmentOrClosure.IsAppointment()))
            {
                var appointmentEntity = appointmentOrClosure.AppointmentOrClosure.AsAppointment();
                // Appointments with zero or negative reservations have nothing to cancel, so they
                // are skipped and a day without reservations gets no group.
                if (appointmentOrClosure.ReservationCount <= 0)
                {
                    continue;
                }
                // Only regular appointments may hold reservations. Any other type with
                // reservations is treated as inconsistent data and aborts the whole
                // initialization.
                if (appointmentEntity.AppointmentType != AppointmentTypeEnum.Regular)
                {
                    throw new ApplicationDataException($"Only regular appointments are expected to have reservations. But {appointmentOrClosure.ReservationCount} reservation(s) were found in the appointment with Id='{appointmentEntity.Id}' of type '{appointmentEntity.AppointmentType}'");
                }

                var selectableAppointment = new SelectableScheduleAppointmentViewModel(true, appointmentOrClosure);
                // Grouping uses only the date part, so appointments at 09:00 and 17:30 on the same
                // day share a list. Groups appear in the order their first appointment arrives
                // from BuildAppointmentsAsync.
                var groupDate = appointmentOrClosure.StartTime.Date;
                var appointmentList = appointmentLists.FirstOrDefault(list => list.StartDate == groupDate);
                if (appointmentList == null)
                {
                    appointmentList = new(
                        groupDate,
                        groupDate.ToDateFullString(),
                        groupDate.ToDateLongString());
                    appointmentLists.Add(appointmentList);
                }

                appointmentList.Add(selectableAppointment);
            }

            // Assigning through the property raises change notifications for AppointmentLists and
            // ReservationCount.
            this.AppointmentLists = appointmentLists;
            // Subscribing after the assignment means the handler's membership check sees the new
            // lists. The following RaiseSelectionChanged publishes the initial selected counts.
            this.SubscribeSelectionChanged();
            this.RaiseSelectionChanged();
        }

        public bool ValidateAll(out string? errorMessage)
        {
            // This reads the backing field directly. Only null or empty fails, and the error text
            // comes from resources.
            if (string.IsNullOrEmpty(action))
            {
                errorMessage = Resources_Strings.ClosureCancelReservation_ErrorNoActionSelected;
                return false;
            }

            errorMessage = null;
            return true;
        }

        /// <summary>
        /// Retrieves the list of appointments that should be cancelled
        /// given the "Action" and the selection from the user.
        /// It returns the identifiers of only regular appointments, and not
        /// of practitioner unavailabilities.
        /// </summary>
        public async Task<List<Guid>> GetRegularAppointmentIdsToCancelAsync()
        {
            // The method does no asynchronous work; the await only keeps the async signature.
            await Task.CompletedTask;
            // KeepAll yields an empty list, CancelAll yields every regular appointment id, and
            // LetMeChoose yields only selected ones. In the CancelAll arm the second Where passes
            // every item, because Action is not LetMeChoose there.
            return this.Action switch
            {
                Action_KeepAll => new(),
                Action_CancelAll => this.AppointmentLists
                    .SelectMany(list => list)
                    .Where(selectableAppointment => selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.IsAppointment() && selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.AsAppointment().AppointmentType == AppointmentTypeEnum.Regular)
                    .Where(selectableAppointment => this.Action != Action_LetMeChoose || selectableAppointment.IsSelected)
                    .Select(selectableAppointment => selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.AsAppointment().Id)
                    .ToList(),
                Action_LetMeChoose => this.AppointmentLists
                    .SelectMany(list => list)
                    .Where(selectableAppointment => selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.IsAppointment() && selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.AsAppointment().AppointmentType == AppointmentTypeEnum.Regular)
                    .Where(selectableAppointment => this.Action != Action_LetMeChoose || selectableAppointment.IsSelected)
                    .Select(selectableAppointment => selectableAppointment.ScheduleAppointmentViewModel.AppointmentOrClosure.AsAppointment().Id)
                    .ToList(),
                _ => throw new NotImplementedException($"Unexpected action '{this.Action}'"),
            };
        }

        /// <summary>
        /// Retrieves the amount of reservations to be cancelled
        /// depending on the "Action" and the selection
        /// performed by the user.
        /// </summary>
        public int GetReservationCountToCancel()
        {
            // This mirrors the id method: KeepAll gives 0, CancelAll gives ReservationCount, and
            // LetMeChoose gives SelectedReservationCount, e.g. 0, 6 or 5 in the example above.
            return this.Action switch
            {
                Action_KeepAll => 0,
                Action_CancelAll => this.ReservationCount,
                Action_LetMeChoose => this.SelectedReservationCount,
                _ => throw new NotImplementedException($"Unexpected action '{this.Action}'"),
            };
        }

        private void UnsubscribeSelectionChanged()
        {
            WeakReferenceMessenger.Default.Unregister<ScheduleAppointmentSelectedChanged>(this);
        }

        private void SubscribeSelectionChanged()
        {
            // The default messenger is application-wide, so this handler can receive selection
            // messages about appointments shown elsewhere.
            WeakReferenceMessenger.Default.Register<ScheduleAppointmentSelectedChanged>(this, (sender, message) =>
            {
                var appointment = message.Value;
                // Only appointments found in this step's lists (matched with List.Contains)
                // trigger a recount; others are ignored.
                if (this.AppointmentLists.SelectMany(list => list).Contains(appointment))
                {
                    this.RaiseSelectionChanged();
                }
            });
        }

        private void RaiseSelectionChanged()
        {
            // This overload creates a new SelectionChanged instance and delivers it only to
            // recipients registered on this MessageToken.
            WeakReferenceMessenger.Default.Send<SelectionChanged, MessageToken>(MessageToken);
            OnPropertyChanged(nameof(SelectedReservationCount));
            OnPropertyChanged(nameof(SelectedAppointmentCount));
        }
    }

    /// <summary>
    /// This is one day's group of selectable appointments. It derives from List so it can be bound
    /// directly as a group. StartDate is the key InitializeAsync matches on, and Title and
    /// ShortName carry the full and long date strings of that day.
    /// </summary>
    public class AppointmentList : List<SelectableScheduleAppointmentViewModel>
    {
        public DateTime StartDate { get; set; }
        public string Title { get; set; }
        public string ShortName { get; set; }

        public AppointmentList(DateTime startDate, string title, string shortName)
            : base()
        {
            this.Title = title;
            this.ShortName = shortName;
            this.StartDate = startDate;
        }
    }
}
