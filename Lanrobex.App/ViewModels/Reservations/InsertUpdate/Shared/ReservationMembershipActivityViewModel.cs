/*
 * Holds one membership activity for the reservation picker: its id, remaining units, activity name
 * and a preformatted unit label. A null remaining count means unlimited, which IsUnlimited exposes
 * and the reservation view model uses to set the unit cost to 0.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared
{
    public class ReservationMembershipActivityViewModel : ViewModelBase
    {
        public ReservationMembershipActivityViewModel(Guid membershipActivityId, int? remainingUnitCount, string activityName, string unitLabel)
        {
            MembershipActivityId = membershipActivityId;
            RemainingUnitCount = remainingUnitCount;
            ActivityName = activityName;
            UnitLabel = unitLabel;
        }
        public Guid MembershipActivityId { get; set; }
        public int? RemainingUnitCount { get; set; }
        public bool IsUnlimited => RemainingUnitCount == null;
        public string ActivityName { get; set; }
        public string UnitLabel { get; set; }
    }
}
