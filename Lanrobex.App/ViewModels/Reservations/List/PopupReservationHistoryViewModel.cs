/*
 * Loads a client's non-canceled reservations for a history popup, either for all of the client's
 * dogs or narrowed to one dog. InitializeAsync sets the single-dog flag and name, then calls the
 * static builder. The builder fetches the reservations, their regular appointments, their dogs and
 * the saved organisation, and turns each reservation into a row with a description made of text
 * parts joined by commas. The builder resolves its services from the container itself, so it can
 * be called without a popup instance. CloseCommand closes the popup.
 */
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Filters.Reservation;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Reservations.List
{
    public class PopupReservationHistoryViewModel : ViewModelBase
    {
        private bool isSingleDog;
        public bool IsSingleDog
        {
            get => isSingleDog;
            set => SetProperty(ref isSingleDog, value);
        }

        private string singleDogName;
        public string SingleDogName
        {
            get => singleDogName;
            set => SetProperty(ref singleDogName, value);
        }

        private ObservableCollection<ReservationItemViewModel> reservations = new ObservableCollection<ReservationItemViewModel>();
        public ObservableCollection<ReservationItemViewModel> Reservations {

            get => reservations;
            set => SetProperty(ref reservations, value);
        }

        /// <summary>
        /// A new command is built on every read, and an exception while closing goes to
        /// ExceptionService instead of escaping the command.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    try
                    {
                        await NavigationService.PopPopupAsync(true);
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
            }
        }

        /// <summary>
        /// The finally block clears IsBusy and sets IsInitialized even when a lookup throws, and
        /// the exception still reaches the caller.
        /// </summary>
        public async Task InitializeAsync(Guid clientId, Guid? dogId)
        {
            IsBusy = true;
            
            try
            {
                IsSingleDog = dogId.HasValue;
                // The dog is looked up only when an id is given, so SingleDogName is null when all
                // dogs are listed.
                SingleDogName = dogId.HasValue ? (await DogService.FindAsync(dogId.Value)).Name : null;

                var reservationViewModels = await BuildReservationItemViewModelListAsync(clientId, dogId);
                Reservations = new ObservableCollection<ReservationItemViewModel>(reservationViewModels);
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        /// <summary>
        /// maxReservationCount is passed to GetAllAsync as its third argument without change.
        /// </summary>
        public static async Task<List<ReservationItemViewModel>> BuildReservationItemViewModelListAsync(Guid clientId, Guid? dogId, int maxReservationCount = 0)
        {
            var reservationService = Lanrobex.App.TinyIoC.IoC.Resolve<IReservationService>();
            var dogService = Lanrobex.App.TinyIoC.IoC.Resolve<IDogService>();
            var accountService = Lanrobex.App.TinyIoC.IoC.Resolve<IAccountService>();

            // Deleted, disabled and canceled reservations are left out of the list.
            var reservations = await reservationService.GetAllAsync(new ReservationFilter()
            {
                ClientId = clientId,
                DogId = dogId,
                IncludeDeleted = false,
                IncludeDisabled = false,
                IsCanceled = false
            },
            null,
            maxReservationCount);
            
            // The appointments for all reservations are fetched in one call, so the loop does not
            // make one service call per reservation.
            var regularAppointments = await reservationService.FindAllRegularAppointmentsAsync(reservations.Select(reservation => reservation.RegularAppointmentId), null);

            // Only reservations that have a dog contribute ids, so reservations without a dog
            // cause no dog lookup.
            var dogs = await dogService.FindAllAsync(reservations.Where(reservation => reservation.DogId.HasValue).Select(reservation => reservation.DogId.Value));

            var organisation = await accountService.GetSavedAccountOrganisationAsync();

            var reservationViewModels = new List<ReservationItemViewModel>();
            foreach (var reservation in reservations)
            {
                // First throws when no fetched appointment matches, so every reservation's
                // appointment must be among the results.
                var regularAppointment = regularAppointments.First(appointment => appointment.Id == reservation.RegularAppointmentId);
                var dog = reservation.DogId.HasValue ? dogs.First(dogEntity => dogEntity.Id == reservation.DogId.Value) : null;

                var descriptionParts = new List<string>();

                // The dog name is added only when all dogs are listed, because in single-dog mode
                // SingleDogName already shows it. With a dog and a price the description is "dog
                // part, price part". With neither, it is an empty string.
                if (dog != null && dogId == null)
                {
                    descriptionParts.Add(string.Format(Resources_Strings.Generic_WithFormat, dog.Name));
                }

                if (reservation.Price.HasValue)
                {
                    descriptionParts.Add(reservation.Price.ToPriceWithCurrencyString(organisation.IsoCurrencySymbol));
                }

                reservationViewModels.Add(new ReservationItemViewModel()
                {
                    ReservationId = reservation.Id,
                    AppointmentName = regularAppointment.Name,
                    Description = string.Join(", ", descriptionParts),
                    IsFutureReservation = regularAppointment.StartDate > DateTime.Now,
                    StartDate = regularAppointment.StartDate,
                });
            }

            return reservationViewModels;
        }
    }

    /// <summary>
    /// Holds the data for one row, set once by the builder. The properties raise no change
    /// notifications.
    /// </summary>
    public class ReservationItemViewModel : ViewModelBase
    {
        public Guid ReservationId { get; set; }
        public DateTime StartDate { get; set; }
        public string AppointmentName { get; set; }
        public string Description { get; set; }
        public bool IsFutureReservation { get; set; }
    }
}
