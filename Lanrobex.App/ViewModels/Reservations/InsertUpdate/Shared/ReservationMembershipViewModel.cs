/*
 * Groups one membership's activities under its name and optional end date for the reservation
 * picker. The constructor rejects a null activity sequence and copies it with ToList, so later
 * changes to the caller's sequence do not show here. EndDateLabel formats the end date into a
 * resource string and is null when there is no end date.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared
{
    public class ReservationMembershipViewModel : ViewModelBase
    {
        public ReservationMembershipViewModel(Guid membershipId, string membershipName, DateTime? endDate, IEnumerable<ReservationMembershipActivityViewModel> membershipActivities)
        {
            if (membershipActivities == null)
            {
                throw new ArgumentNullException(nameof(membershipActivities));
            }

            MembershipId = membershipId;
            MembershipName = membershipName;
            EndDate = endDate;
            MembershipActivities = membershipActivities.ToList();
        }
        public Guid MembershipId { get; set; }
        public string MembershipName { get; set; }

        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Computed on each read from EndDate; changing EndDate raises no notification for this
        /// label.
        /// </summary>
        public string? EndDateLabel => EndDate == null ? null : string.Format(Application.Resources.Resources_Strings.CreateReservation_EndDateLabelFormat, EndDate.Value.ToDateString());

        public List<ReservationMembershipActivityViewModel> MembershipActivities { get; set; }
    }
}
