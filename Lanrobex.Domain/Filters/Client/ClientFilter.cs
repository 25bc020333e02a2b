/*
 * Client query filter: an optional organisation, explicit client ids and email, account-activation
 * flags, membership-state flags, activity ids and remaining-membership caps.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Client;

public class ClientFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public List<Guid> ClientIds { get; set; }
    public string Email { get; set; }
    /// <summary>
    /// Both account flags default to true, so by default both activated and non-activated accounts
    /// are included.
    /// </summary>
    public bool IncludeAccountActivated { get; set; } = true;
    public bool IncludeAccountNotActivated { get; set; } = true;
    /// <summary>
    /// These four membership flags default to false, unlike the account flags above.
    /// </summary>
    public bool IncludeMembershipOngoing { get; set; }
    public bool IncludeMembershipSuspended { get; set; }
    public bool IncludeMembershipCompleted { get; set; }
    public bool IncludeMembershipNone { get; set; }
    public List<Guid> IncludedActivities { get; set; }
    public int? MembershipMaxRemainingDayCount { get; set; }
    public int? MembershipMaxRemainingUnitCount { get; set; }
}
