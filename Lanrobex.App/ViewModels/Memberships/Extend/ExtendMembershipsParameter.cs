/*
 * Carries the inputs for navigating to the membership extension page: the memberships to extend,
 * the description texts for the list and for its empty state, a default extension length in days,
 * a default reason and an optional related closure id. The constructor rejects a blank reason or a
 * null list and stores every other value without checks.
 */
using Lanrobex.App.DatabaseEntities.Client;

namespace Lanrobex.App.ViewModels.Memberships.Extend
{

    /// <summary>
    /// The parameter class for navigation to the ExtenedMemberships page.
    /// </summary>
    public class ExtendMembershipsParameter
    {
        public ExtendMembershipsParameter(List<MembershipEntity> memberships, string membershipsDescription, string membershipsEmptyStateDescription, int defaultExtensionDurationInDays, string defaultReason, Guid? closureIdRelated)
        {
            // The reason is checked first, so a blank reason throws even when the list is also
            // null.
            if (string.IsNullOrWhiteSpace(defaultReason))
            {
                throw new ArgumentException($"'{nameof(defaultReason)}' cannot be null or white space.", nameof(defaultReason));
            }
            this.Memberships = memberships ?? throw new ArgumentNullException(nameof(memberships));

            this.MembershipsDescription = membershipsDescription;
            this.MembershipsEmptyStateDescription = membershipsEmptyStateDescription;
            this.DefaultExtensionDurationInDays = defaultExtensionDurationInDays;
            this.DefaultReason = defaultReason;
            ClosureIdRelated = closureIdRelated;
        }

        public List<MembershipEntity> Memberships { get; set; }
        public string MembershipsDescription { get; set; }
        public string MembershipsEmptyStateDescription { get; set; }
        public int DefaultExtensionDurationInDays { get; set; }
        public string DefaultReason { get; set; }
        public Guid? ClosureIdRelated { get; set; }
    }
}
