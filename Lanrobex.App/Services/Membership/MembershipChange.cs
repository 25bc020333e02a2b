/*
 * Bundles a set of membership and membership-activity entities with the reason they changed, and
 * turns that bundle into the DTO form used by client requests. Merge folds another bundle into
 * this one, and ClearPendingChanges passes both lists to extension methods of the same name.
 * ActivityCost pairs an activity id with an integer cost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrobex.App.Extensions;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Application.Requests.Client;

namespace Lanrobex.App.Services.Membership
{
    public class ActivityCost
    {
        public ActivityCost(Guid activityId, int costInUnit)
        {
            this.ActivityId = activityId;
            this.CostInUnit = costInUnit;
        }

        public Guid ActivityId { get; set; }

        public int CostInUnit { get; set; }
    }

    public class MembershipChange
    {
        public List<MembershipEntity> Memberships { get; set; }

        public List<MembershipActivityEntity> MembershipActivities { get; set; }

        public MembershipChangeReason ChangeReason { get; set; }

        /// <summary>
        /// A null input gives null. A null list stays null in the DTO rather than becoming an empty
        /// list.
        /// </summary>
        public static MembershipChangeDto ConvertToDto(MembershipChange value)
        {
            if (value == null)
            {
                return null;
            }

            return new MembershipChangeDto
            {
                ChangeReason = MembershipChangeReason.ConvertToDto(value.ChangeReason),
                MembershipActivities = value.MembershipActivities?
                    .Select(membershipActivity => MembershipActivityEntity.ConvertToDto(membershipActivity))
                    .ToList(),
                Memberships = value.Memberships?
                    .Select(membership => MembershipEntity.ConvertToDto(membership))
                    .ToList()
            };
        }

        /// <summary>
        /// Combines by appending, so duplicates are kept. For example, 2 memberships here plus 3
        /// incoming gives 5. A list here is created only when the incoming list is non-null, so two
        /// null lists stay null.
        /// </summary>
        public void Merge(MembershipChange value)
        {
            if (value == null)
            {
                return;
            }

            // The first reason wins. The incoming reason is used only when this change has none
            // yet.
            this.ChangeReason = this.ChangeReason ?? value.ChangeReason;

            if (value.MembershipActivities != null)
            {
                this.MembershipActivities = this.MembershipActivities ?? new List<MembershipActivityEntity>();
                this.MembershipActivities.AddRange(value.MembershipActivities);
            }

            if (value.Memberships != null)
            {
                this.Memberships = this.Memberships ?? new List<MembershipEntity>();
                this.Memberships.AddRange(value.Memberships);
            }
        }

        /// <summary>
        /// Null lists are skipped. The method returns this instance so calls can be chained.
        /// </summary>
        public MembershipChange ClearPendingChanges()
        {
            this.Memberships?.ClearPendingChanges();
            this.MembershipActivities?.ClearPendingChanges();

            return this;
        }
    }

    public class MembershipChangeReason
    {
        public string Message { get; set; }

        public Guid? ReservationId { get; set; }

        public static MembershipChangeReasonDto ConvertToDto(MembershipChangeReason value)
        {
            if (value == null)
            {
                return null;
            }

            return new MembershipChangeReasonDto
            {
                Message = value.Message,
                ReservationId = value.ReservationId,
            };
        }
    }
}
