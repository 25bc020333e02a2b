/*
 * Describes a reservation made with prospect details rather than a client id: the organisation,
 * the channel, the appointment info and a ReservationPendingProspectData record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class CreateProspectReservationRequest
{
    [Obsolete("Constructor for serialization")]
    public CreateProspectReservationRequest()
    {
        
    }
    /// <summary>
    /// Stores arguments as given, nulls included; the Required attributes below catch a null
    /// AppointmentInfo or null prospect data only when validation runs.
    /// </summary>
    public CreateProspectReservationRequest(Guid organisationId, ReservationChannelEnum reservationChannel, AppointmentInfoDto appointmentInfo, ReservationPendingProspectData reservationPendingProspectData)
    {
        OrganisationId = organisationId;
        ReservationChannel = reservationChannel;
        AppointmentInfo = appointmentInfo;
        ReservationPendingProspectData = reservationPendingProspectData;
    }
    
    public Guid OrganisationId { get; set; }
    public ReservationChannelEnum ReservationChannel { get; set; }
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public AppointmentInfoDto AppointmentInfo { get; set; }
    /// <summary>
    /// Required only checks that the object exists; the field rules inside
    /// ReservationPendingProspectData apply only if validation descends into nested objects.
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public ReservationPendingProspectData ReservationPendingProspectData { get; set; }
}
