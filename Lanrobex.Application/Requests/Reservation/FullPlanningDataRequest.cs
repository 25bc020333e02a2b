/*
 * Asks for an organisation's planning data between two dates, with a web-portal flag. The
 * constructor stores the dates without checking their order or their DateTimeKind, and the
 * parameterless one is for deserialization.
 */
using System;

namespace Lanrobex.Application.Requests.Reservation;

public class FullPlanningDataRequest
{
    [Obsolete("Constructor for deserialization")]
    public FullPlanningDataRequest()
    {
    }

    public FullPlanningDataRequest(Guid organisationId, DateTime utcStartDate, DateTime utcEndDate, bool isWebPortalIntegrated)
    {
        OrganisationId = organisationId;
        UtcStartDate = utcStartDate;
        UtcEndDate = utcEndDate;
        IsWebPortalIntegrated = isWebPortalIntegrated;
    }

    public Guid OrganisationId { get; set; }
    public DateTime UtcStartDate { get; set; }
    public DateTime UtcEndDate { get; set; }
    public bool IsWebPortalIntegrated { get; set; }
}
