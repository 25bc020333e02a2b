/*
 * Represents one row of the closure list. It holds the closure id, its start and end with
 * preformatted labels, the reason label, a past/current/future classification, and flags for two
 * follow-up actions. The constructor fills everything. Only IsExpanded and the two follow-up flags
 * raise change notifications, so the other values stay fixed until the list rebuilds its items.
 * GetDurationInDays feeds both DurationLabel and the membership extension length used by the list
 * view model.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Closures.List
{
    public class ClosureItemViewModel : ViewModelBase
    {
        public Guid ClosureId { get; set; }
        public DateTime StartDateTime { get; set; }
        public string StartDateTimeString { get; set; }
        public DateTime EndDateTime { get; set; }
        public string EndDateTimeString { get; set; }

        /// <summary>
        /// This uses the partial format when the range is not whole days, otherwise the number
        /// followed by the day letter. For example, (3, true) goes through
        /// ClosureList_PartialDurationFormat, while (2, false) gives "2" plus the letter.
        /// </summary>
        public string DurationLabel
        {
            get
            {
                var duration = GetDurationInDays();

                if (duration.hasAdditional)
                {
                    return string.Format(Resources_Strings.ClosureList_PartialDurationFormat, duration.days, Resources_Strings.Generic_DayFirstLetter);
                }
                else
                {
                    return $"{duration.days}{Resources_Strings.Generic_DayFirstLetter}";
                }
            }
        }

        public (int days, bool hasAdditional) GetDurationInDays()
        {
            // TotalDays is fractional, and the (int) casts below truncate it toward zero.
            var timeSpan = EndDateTime.Subtract(StartDateTime);

            // The duration includes the end date, so we always add 1 do the TotalDays
            // However, if the start and end time is actually the same, we obviously don't want to add any.
            if (StartDateTime.TimeOfDay == EndDateTime.TimeOfDay)
            {
                // For example, 08:00 to 08:00 two days later is exactly 2 days, giving (2, false).
                // Identical start and end give (0, false).
                return ((int)timeSpan.TotalDays, false);
            }

            // If the Total Duration is not exactly a multitude of 24h, we round it to the upper part (hence the + 1) and we mention it hasAdditional
            return ((int)timeSpan.TotalDays + 1, true);
        }

        public string ClosureReasonLabel { get; set; }

        public PastCurrentFutureEnum PastCurrentFuture { get; set; }

        private bool isExpanded = false;
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                SetProperty(ref this.isExpanded, value);
            }
        }

        private bool isMembershipExtensionPerformed = false;
        public bool IsMembershipExtensionPerformed
        {
            get
            {
                return this.isMembershipExtensionPerformed;
            }

            set
            {
                SetProperty(ref this.isMembershipExtensionPerformed, value);
            }
        }

        private bool isMessagingClientsPerformed = false;
        public bool IsMessagingClientsPerformed
        {
            get
            {
                return this.isMessagingClientsPerformed;
            }

            set
            {
                SetProperty(ref this.isMessagingClientsPerformed, value);
            }
        }

        /// <summary>
        /// dateNow is passed in so every item built in one pass is classified against the same
        /// instant.
        /// </summary>
        public ClosureItemViewModel(Guid closureId, DateTimeRange closureRange, string closureReasonLabel, bool isExpanded, DateTime dateNow, bool isMembershipExtensionPerformed, bool isMessagingClientsPerformed)
        {
            this.ClosureId = closureId;
            this.StartDateTime = closureRange.StartDateTime;
            this.EndDateTime = closureRange.EndDateTime;
            var (StartDateTimeString, EndDateTimeString) = DateTimeRangeHelper.GetDateFullAndShortLabels(closureRange);
            this.StartDateTimeString = StartDateTimeString;
            this.EndDateTimeString = EndDateTimeString;
            this.ClosureReasonLabel = closureReasonLabel;
            this.IsExpanded = isExpanded;
            // The classification is computed once here and does not change as time passes; it
            // refreshes only when the list creates new items.
            this.PastCurrentFuture = PastCurrentFutureHelper.Calculate(dateNow, closureRange);
            this.IsMembershipExtensionPerformed = isMembershipExtensionPerformed;
            this.IsMessagingClientsPerformed = isMessagingClientsPerformed;
        }
    }
}
