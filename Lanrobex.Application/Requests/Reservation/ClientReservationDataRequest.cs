/*
 * Carries an organisation id, optional client and dog ids and a web-portal flag for a reservation
 * data lookup. The parameterless constructor is for deserialization, and the other one stores the
 * values, nulls included, without checks.
 */
using System;

namespace Lanrobex.Application.Requests.Reservation;

public class ClientReservationDataRequest
{
    [Obsolete("Constructor for deserialization")]
    public ClientReservationDataRequest()
    {
    }

    public ClientReservationDataRequest(Guid organisationId, Guid? clientId, Guid? dogId, bool isWebPortalIntegrated)
    {
        OrganisationId = organisationId;
        ClientId = clientId;
        DogId = dogId;
        IsWebPortalIntegrated = isWebPortalIntegrated;
    }
    
    public Guid OrganisationId { get; set; }
    public Guid? ClientId { get; set; }
    public Guid? DogId { get; set; }
    public bool IsWebPortalIntegrated { get; set; }
}
