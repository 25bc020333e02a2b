/*
 * Describes a reservation for a client id: appointment info, optional dog and membership activity
 * ids, a cost in units, an optional price and the reservation channel.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class CreateClientReservationRequest
{
    public Guid ClientId { get; set; }
    public Guid? DogId { get; set; }
    public Guid? MembershipActivityId { get; set; }
    /// <summary>
    /// AppointmentInfo is the only property marked Required, so annotation validation reports a
    /// null value with the localised required message; the constructor itself does not check it.
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public AppointmentInfoDto AppointmentInfo { get; set; }
    public int CostInUnit { get; set; }
    public decimal? Price { get; set; }
    public ReservationChannelEnum ReservationChannel { get; set; }
    
    [Obsolete("Constructor for deserialization")]
    public CreateClientReservationRequest()
    {
    }

    /// <summary>
    /// Arguments are stored as given, and a zero or negative CostInUnit is not rejected here.
    /// </summary>
    public CreateClientReservationRequest(AppointmentInfoDto appointmentInfo, Guid clientId, Guid? dogId, Guid? membershipActivityId, int costInUnit, decimal? price, ReservationChannelEnum reservationChannel)
    {
        ClientId = clientId;
        DogId = dogId;
        MembershipActivityId = membershipActivityId;
        AppointmentInfo = appointmentInfo;
        CostInUnit = costInUnit;
        Price = price;
        ReservationChannel = reservationChannel;
    }
}
