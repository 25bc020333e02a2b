/*
 * Declares the reservation and appointment contract. Reads return reservations, appointments and
 * counts, and several accept an optional SQLiteConnection so they run inside a caller's
 * transaction. Every method named Online returns ResultDto or ResultDto<T>, carrying the outcome
 * of a create, cancel, change or delete. Other methods compute Appointment objects for a date
 * range or one appointment, and synchronous helpers derive colours, exception dates and per-day
 * lists from data the caller supplies.
 */
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Reservation;
using Mopups.Pages;
using SQLite;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Services.Reservation
{
    public interface IReservationService
    {
        /// <summary>
        /// The isDeleted flag selects the deletion mode; the second overload runs inside the
        /// supplied transaction and the bulk form below requires one.
        /// </summary>
        Task<bool> DeleteWithChildrenAsync(Guid reservationId, bool isDeleted);
        Task<bool> DeleteWithChildrenAsync(Guid reservationId, bool isDeleted, SQLiteConnection transaction);
        Task DeleteAllWithChildrenAsync(IEnumerable<Guid> reservationIds, bool isDeleted, SQLiteConnection transaction);
        /// <summary>
        /// Only the client id and includeDisabled are required; includeDeleted defaults to false,
        /// transaction to null and maxResultCount to 0.
        /// </summary>
        Task<List<ReservationEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null, int maxResultCount = 0);
        Task<List<ReservationEntity>> GetAllAsync(ReservationFilter filter, SQLiteConnection transaction = null, int maxResultCount = 0);
        Task<List<ReservationEntity>> FindAllReservationsAsync(IEnumerable<Guid> reservationIds);
        /// <summary>
        /// Returns one CountById per regular appointment id, which is the shape
        /// GetRecurringAppointmentExceptionDatesForClosurePeriods takes as its reservation counts.
        /// </summary>
        Task<List<CountById>> GetReservationCountGroupedByRegularAppointmentIdsAsync(ReservationFilter filter);
        /// <summary>
        /// isReservationCanceled is nullable, so a caller can count canceled, uncanceled or, by
        /// passing null, all reservations.
        /// </summary>
        Task<int> GetReservationCountAsync(Guid regularAppointmentId, bool? isReservationCanceled = null);
        Task<ResultDto> CancelReservationsOnlineAsync(CancelReservationRequest cancelRequest);
        Task<ResultDto<ReservationDto>> CreateClientReservationOnlineAsync(CreateClientReservationRequest createRequest);
        Task<ResultDto> CreateIndividualAppointmentOnlineAsync(CreateIndividualAppointmentRequest createRequest);
        /// <summary>
        /// Returns a typed response, so the caller gets the applicable membership data along with
        /// the outcome.
        /// </summary>
        Task<ResultDto<MembershipApplicableToAppointmentResponse>> FindUsableMembershipActivityOnlineAsync(MembershipApplicableToAppointmentRequest request);
        Task<List<RegularAppointmentEntity>> FindAllRegularAppointmentsAsync(IEnumerable<Guid> regularAppointmentIds, SQLiteConnection transaction = null);
        Task<RegularAppointmentEntity> FindRegularAppointmentAsync(Guid appointmentId, SQLiteConnection transaction = null);
        Task<ResultDto> CreateMultipleIndividualAppointmentsOnlineAsync(CreateMultipleIndividualAppointmentsRequest request);
        Task<RecurringAppointmentEntity> FindRecurringAppointmentAsync(Guid appointmentId, SQLiteConnection transaction = null);
        Task<List<AppointmentBaseEntity>> GetAllAppointmentBaseAsync(AppointmentBaseFilter filter, int maxResultCount = 0);
        Task<AppointmentBaseEntity> FindAppointmentBaseAsync(AppointmentTypeEnum appointmentType, Guid appointmentId);
        /// <summary>
        /// Builds Appointment objects for every appointment in the range between the two dates;
        /// CalculateAppointmentAsync does the same for one appointment identified by id and type.
        /// </summary>
        Task<List<Appointment>> CalculateAllAppointmentsAsync(DateTime startDate, DateTime endDate);
        Task<Appointment> CalculateAppointmentAsync(Guid appointmentId, AppointmentTypeEnum appointmentType);
        Task<ReservationEntity> GetIndividualReservationAsync(Guid regularAppointmentId);
        /// <summary>
        /// The type is needed beside the id because appointments of different kinds are looked up
        /// through the same call.
        /// </summary>
        Task<ReservationEntity> GetIndividualReservationAsync(AppointmentTypeEnum appointmentType, Guid appointmentId);
        Task<ResultDto> SaveAppointmentChangeOnlineAsync(AppointmentChangeRequest request);
        Task<ResultDto<AppointmentInfoDto>> CancelAppointmentOnlineAsync(CancelAppointmentRequest request);
        Task<ResultDto> UncancelAppointmentOnlineAsync(UncancelAppointmentRequest request);
        Task<ResultDto> DeleteAppointmentOnlineAsync(DeleteAppointmentRequest request);
        Task<ResultDto> DeleteAllAppointmentsWithoutReservationOnlineAsync(DeleteAllAppointmentsWithoutReservationRequest request);
        Task<AppointmentBaseEntity> GetLastUsedAppointmentAsync(string appointmentName);
        Task<AppointmentBaseEntity> GetLastUsedIndividualAppointmentAsync();
        /// <summary>
        /// Synchronous conversion of a hex colour string into a Color.
        /// </summary>
        Color ToScheduleColor(string scheduleColorHex);
        /// <summary>
        /// Builds a request object without sending it; locationId, dogId, membershipActivityId and
        /// price are nullable, while costInUnit and durationInMinutes are plain ints. The result is
        /// the argument type of CreateIndividualAppointmentOnlineAsync.
        /// </summary>
        Task<CreateIndividualAppointmentRequest> GetCreateIndividualAppointmentRequestAsync(string name, DateTime startDate, int durationInMinutes, Guid? locationId, string scheduleColorHex, Guid clientId, Guid? dogId, Guid? membershipActivityId, int costInUnit, decimal? price);
        /// <summary>
        /// Synchronous, so every input is already loaded: the recurring appointment, its regular
        /// appointments, their reservation counts, the closures and the date range. It returns the
        /// dates to treat as exceptions for that recurrence.
        /// </summary>
        List<DateTime> GetRecurringAppointmentExceptionDatesForClosurePeriods(Appointment recurringAppointment, List<Appointment> regularAppointmentsWithRecurringAppointmentId, List<CountById> reservationCountByRegularAppointmentIds, List<ClosureEntity> closures, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Synchronous filter over view models already in memory, picking those for the selected
        /// date.
        /// </summary>
        List<ScheduleAppointmentViewModel> GetAppointmentsAtDate(DateTime selectedDate, IEnumerable<ScheduleAppointmentViewModel> appointments);
    }
}
