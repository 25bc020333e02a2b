/*
 * Criteria for querying notes by organisation, client, reminder and client-visibility flags, pack,
 * reservation, and a latest regular appointment date.
 */
using System;

namespace Lanrobex.Domain.Filters.Client;

public class NoteFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public Guid? ClientId { get; set; }
    public bool? IsReminded { get; set; }
    public bool? IsVisibleByClient { get; set; }
    public Guid? PackId { get; set; }
    public Guid? ReservationId { get; set; }
    public DateTime? MaxRegularAppointmentDateIfAny { get; set; }
}
