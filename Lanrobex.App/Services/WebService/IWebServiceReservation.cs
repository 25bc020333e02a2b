/*
 * Declares server calls for appointments and reservations: saving changes, cancelling and
 * uncancelling, deleting, creating client reservations and individual appointments, and finding a
 * usable membership. Three calls return a ResultDto carrying data; the rest return a plain
 * ResultDto.
 */
using Lanrobex.Application.Responses;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.Services.WebService;

public interface IWebServiceReservation
{
    Task<ResultDto> SaveAppointmentChangeAsync(AppointmentChangeRequest request);
    Task<ResultDto> CancelReservationsAsync(CancelReservationRequest request);
    /// <summary>
    /// Cancelling returns the appointment's info in the result, while uncancelling returns none.
    /// </summary>
    Task<ResultDto<AppointmentInfoDto>> CancelAppointmentAsync(CancelAppointmentRequest request);
    Task<ResultDto> UncancelAppointmentAsync(UncancelAppointmentRequest request);
    Task<ResultDto> DeleteAppointmentAsync(DeleteAppointmentRequest request);
    Task<ResultDto<ReservationDto>> CreateClientReservationAsync(CreateClientReservationRequest request);
    Task<ResultDto> CreateIndividualAppointmentAsync(CreateIndividualAppointmentRequest request);
    /// <summary>
    /// Takes one request for several individual appointments, alongside the single-appointment call
    /// above.
    /// </summary>
    Task<ResultDto> CreateMultipleIndividualAppointmentsAsync(CreateMultipleIndividualAppointmentsRequest request);
    Task<ResultDto<MembershipApplicableToAppointmentResponse>> FindUsableMembershipActivityOnlineAsync(MembershipApplicableToAppointmentRequest request);
    Task<ResultDto> DeleteAllAppointmentsWithoutReservationAsync(DeleteAllAppointmentsWithoutReservationRequest request);
}
