/*
 * Calls the reservation and appointment endpoints of the web service. Every method POSTs its
 * request object to "{WebServiceURL}/v1/..." through WebServiceBase.PostAsync and returns the
 * helper's task directly. Cancellations and deletions are also POSTs to action routes, with
 * details in the body rather than in the path. Three calls expect a typed payload inside
 * ResultDto<T>; the others expect a plain ResultDto.
 */
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.WebService;

public class WebServiceReservation : WebServiceBase, IWebServiceReservation
{
    public Task<ResultDto> SaveAppointmentChangeAsync(AppointmentChangeRequest request)
    {
        // Changes to an appointment go to the bare Appointment route, with the request body
        // carrying what to change.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Appointment";
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto<AppointmentInfoDto>> CancelAppointmentAsync(CancelAppointmentRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Appointment/Cancel";
        // Cancelling returns an AppointmentInfoDto inside the result, unlike uncancel and delete,
        // which return a plain ResultDto.
        return PostAsync<ResultDto<AppointmentInfoDto>>(url, request);
    }

    public Task<ResultDto> UncancelAppointmentAsync(UncancelAppointmentRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Appointment/Uncancel";
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto> DeleteAppointmentAsync(DeleteAppointmentRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Appointment/Delete";
        // Deletion is a POST to an action route with a request body, not an HTTP DELETE.
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto> DeleteAllAppointmentsWithoutReservationAsync(DeleteAllAppointmentsWithoutReservationRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Appointment/DeleteAllAppointmentsWithoutReservation";
        // A bulk action whose scope is set entirely by the request object sent as the body.
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto> CancelReservationsAsync(CancelReservationRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Reservation/Cancel";
        // Reservation cancellation takes a single request object, which is posted to the
        // Reservation/Cancel route.
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto<ReservationDto>> CreateClientReservationAsync(CreateClientReservationRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Reservation/Client";
        // The result carries a ReservationDto payload, so callers can read the reservation the
        // server returns.
        return PostAsync<ResultDto<ReservationDto>>(url, request);
    }

    public Task<ResultDto> CreateIndividualAppointmentAsync(CreateIndividualAppointmentRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Reservation/Individual";
        // Individual and multiple-individual creation use separate routes and request types, and
        // neither returns a payload beyond the result.
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto> CreateMultipleIndividualAppointmentsAsync(CreateMultipleIndividualAppointmentsRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Reservation/MultipleIndividual";
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto<MembershipApplicableToAppointmentResponse>> FindUsableMembershipActivityOnlineAsync(MembershipApplicableToAppointmentRequest request)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Reservation/FindUsableMembershipActivity";
        // Sent as a POST with a body although it retrieves data; the response type is carried
        // inside ResultDto<T>.
        return PostAsync<ResultDto<MembershipApplicableToAppointmentResponse>>(url, request);
    }
}
