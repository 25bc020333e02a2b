/*
 * Names the organisation whose appointments without reservations are to be deleted; the
 * parameterless constructor serves serialization and the other one only stores the id.
 */
using System;

namespace Lanrobex.Application.Requests.Reservation;

public class DeleteAllAppointmentsWithoutReservationRequest
{
    [Obsolete("Constructor for serialization")]
    public DeleteAllAppointmentsWithoutReservationRequest()
    {
    }
    
    public DeleteAllAppointmentsWithoutReservationRequest(Guid organisationId)
    {
        OrganisationId = organisationId;
    }
    
    public Guid OrganisationId { get; set; }
}
