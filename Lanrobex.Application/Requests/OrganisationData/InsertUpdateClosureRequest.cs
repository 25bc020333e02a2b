/*
 * Pairs a closure with the ids of regular appointments to cancel.
 */
using System;
using System.Collections.Generic;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Requests.OrganisationData;

public class InsertUpdateClosureRequest
{
    public ClosureDto Closure { get; set; }
    public List<Guid> RegularAppointmentIdsToCancel { get; set; }

    [Obsolete("Constructor for serialization")]
    public InsertUpdateClosureRequest()
    {
    }
    
    public InsertUpdateClosureRequest(ClosureDto closure, List<Guid> regularAppointmentIdsToCancel)
    {
        // Both arguments must be non-null or ArgumentNullException is thrown; the parameterless
        // constructor leaves both null, so deserialized instances may still hold null.
        Closure = closure ?? throw new ArgumentNullException(nameof(closure));
        RegularAppointmentIdsToCancel = regularAppointmentIdsToCancel ?? throw new ArgumentNullException(nameof(regularAppointmentIdsToCancel));
    }
}
