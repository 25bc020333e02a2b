/*
 * Holds one read-only row of an import comparison. It pairs a client, membership and activity with
 * the unit count stored in the app and the one read from the file, both already formatted as text.
 * Every value is set once in the constructor and never changes, so the row raises no property
 * changes.
 */
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    /// <summary>
    /// A membership activity whose remaining unit count differs between the app and the imported file.
    /// </summary>
    public class UnitCountDifferencesItemViewModel : ViewModelBase
    {
        public UnitCountDifferencesItemViewModel(string clientName, string membershipName, string activityName,
            string currentUnitCount, string importedUnitCount, string information)
        {
            ClientFullName = clientName;
            MembershipName = membershipName;
            ActivityName = activityName;
            CurrentUnitCountText = currentUnitCount;
            ImportedUnitCountText = importedUnitCount;
            // The information argument is stored as RowNumberText. No value is checked or
            // formatted, so null or empty strings pass through as given.
            RowNumberText = information;
        }

        public string ClientFullName { get; }

        public string MembershipName { get; }

        public string ActivityName { get; }

        public string CurrentUnitCountText { get; }

        public string ImportedUnitCountText { get; }

        public string RowNumberText { get; }
    }
}
