using System;
using System.Collections.Generic;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Responses.Reservation;

#nullable disable
/// <summary>
/// This response is sent to clients in case the reservation route with "dog_name" is empty or it contains a dog name that doesn't match records. In this case it means the client has not yet chosen a dog.
/// Event thouh he probably already has at least one dog in records, formerly he was not supposed to know. There are different cases and the dog_name parameter of reservation route is dual use on purpose.
/// </summary>
public class ClientReservationDataResponse
{
    public Guid? ClientId { get; set; }
    public OrganisationVm Organisation { get; set; }

    /// <summary>
    /// Null if the user did not choose a dog already (this response comes from this situation): in this case the response will fill this.HaveOtherDogs.
    /// </summary>
    public DogVm Dog { get; set; }

    /// <summary>
    /// Only a flag is sent here, not the other dogs themselves.
    /// </summary>
    public bool HasOtherDogs { get; set; }

    /// <summary>
    /// No list has an initializer, so any of them may be null when not set.
    /// </summary>
    public List<MembershipVm> Memberships { get; set; }

    public List<ReservationVm> Reservations { get; set; }
    public List<NoteVm> Notes { get; set; }
    public List<ClosureVm> ClosuresWithVisibleMessage { get; set; }

    /// <summary>
    /// Each item carries its own reservability for this client.
    /// </summary>
    public List<ClientAppointmentVm> ClientAppointments { get; set; }

    public List<OrganisationImageDto> OrganisationImages { get; set; }
}
