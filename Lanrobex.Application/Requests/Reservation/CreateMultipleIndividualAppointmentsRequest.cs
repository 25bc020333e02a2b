/*
 * Wraps a list of individual appointment requests. The constructor throws on a null list and
 * Required flags null during validation, but an empty list passes both checks, and the attribute
 * does not validate the items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class CreateMultipleIndividualAppointmentsRequest
{
    public CreateMultipleIndividualAppointmentsRequest(List<CreateIndividualAppointmentRequest> createIndividualAppointmentRequests)
    {
        CreateIndividualAppointmentRequests = createIndividualAppointmentRequests ?? throw new ArgumentNullException(nameof(createIndividualAppointmentRequests));
    }

    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public List<CreateIndividualAppointmentRequest> CreateIndividualAppointmentRequests { get; set; }
}
