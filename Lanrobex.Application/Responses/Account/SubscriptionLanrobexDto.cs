/*
 * Snapshot of one user's subscription: level, status, start date, current period bounds and
 * whether it stops at the end of the current period.
 */
using Lanrobex.Domain.Enum;

using System;

namespace Lanrobex.Application.Responses.Account
{
    public class SubscriptionLanrobexDto : BaseDto
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public SubscriptionLanrobexLevelEnum LevelEnum { get; set; }
        public SubscriptionLanrobexStatusEnum StatusEnum { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime CurrentPeriodStart { get; set; }
        public DateTime CurrentPeriodEnd { get; set; }
        public bool CancelAtPeriodEnd { get; set; }
        public SubscriptionLanrobexDto() { }
    }
}
