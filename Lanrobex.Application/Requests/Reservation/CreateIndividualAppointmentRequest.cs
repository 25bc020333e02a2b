/*
 * Pairs a client reservation request with a regular appointment change request. Both properties
 * are marked Required, so annotation validation flags either one when it is null. The constructor
 * stores nulls without throwing, and there is no parameterless constructor.
 */
using System.ComponentModel.DataAnnotations;
namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class CreateIndividualAppointmentRequest
{
    public CreateIndividualAppointmentRequest(CreateClientReservationRequest reservationRequest, RegularAppointmentChangeRequest regularAppointmentRequest)
    {
        ReservationRequest = reservationRequest;
        RegularAppointmentRequest = regularAppointmentRequest;
    }

    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public CreateClientReservationRequest ReservationRequest { get; set; }
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public RegularAppointmentChangeRequest RegularAppointmentRequest { get; set; }
}
