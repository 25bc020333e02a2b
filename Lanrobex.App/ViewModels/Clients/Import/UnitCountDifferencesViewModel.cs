/*
 * Builds the rows a user reviews before an import overwrites remaining unit counts on membership
 * activities. The static factory takes a PrepareImportResult and keeps only the membership
 * activities whose import condition waits on confirming a unit-count update. For each one it loads
 * the stored membership activity, its membership, that membership's client and the activity. It
 * then turns the stored and imported counts into display text. Services are resolved from IoC
 * inside the factory, so the container must be set up before it is called.
 */
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Services.Import;
using Lanrobex.Domain.Enum;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Services;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class UnitCountDifferencesViewModel : ViewModelBase
    {
        public UnitCountDifferencesViewModel(List<UnitCountDifferencesItemViewModel> items)
        {
            // A null list is rejected here, so ItemCount can read Items.Count without a null
            // check.
            Items = items ?? throw new ArgumentNullException(nameof(items));
        }

        public int ItemCount => Items.Count;
        public List<UnitCountDifferencesItemViewModel> Items { get; }

        public static async Task<UnitCountDifferencesViewModel> CreateFromPrepareImportResultAsync(PrepareImportResult importResult)
        {
            if (importResult is null)
            {
                throw new ArgumentNullException(nameof(importResult));
            }

            var clientService = IoC.Resolve<IClientService>();
            var membershipService = IoC.Resolve<IMembershipService>();
            // Activity lookups go through a LazyGetter that wraps the organisation data service's
            // FindActivityAsync by activity id.
            var activityGetter = new LazyGetter<ActivityEntity, Guid>(activityId => IoC.Resolve<IOrganisationDataService>().FindActivityAsync(activityId));

            var items = new List<UnitCountDifferencesItemViewModel>();

            // Item2 of each pair is the import info. ToList takes a copy of the filtered pairs
            // before the loop starts awaiting lookups.
            foreach (var (importedMembershipActivity, info) in importResult.UpdateMembershipActivitiesInsertUpdate.Where(pair => pair.Item2.ImportCondition == ImportMembershipActivityConditionEnum.IfUpdateUnitCountConfirmed).ToList())
            {
                // The stored record is looked up by the imported record's Id, so each row shows
                // the stored count next to the imported count for the same membership activity.
                var currentMembershipActivity = await membershipService.FindMembershipActivityAsync(importedMembershipActivity.Id);
                var membership = await membershipService.FindAsync(importedMembershipActivity.MembershipId);
                var client = await clientService.FindAsync(membership.ClientId);
                var activity = await activityGetter.GetByIdAsync(importedMembershipActivity.ActivityId);

                items.Add(new UnitCountDifferencesItemViewModel(
                    clientName: DisplayHelper.GetFullName(client.FirstName, client.LastName),
                    membershipName: membership.Name,
                    activityName: activity.Name,
                    currentUnitCount: ConvertRemainingUnitCountToDisplayString(currentMembershipActivity.RemainingUnitCount),
                    importedUnitCount: ConvertRemainingUnitCountToDisplayString(importedMembershipActivity.RemainingUnitCount),
                    information: string.Format(Resources_Strings.Generic_RowFormat, info.RowName)));
            }

            return new UnitCountDifferencesViewModel(items);
        }

        /// <summary>
        /// A null count means unlimited and returns the unlimited text. Only values above 1 use the
        /// plural format, so 3 gives the plural text with 3, while 1, 0 and negative values use the
        /// singular format.
        /// </summary>
        internal static string ConvertRemainingUnitCountToDisplayString(int? unitCount)
        {
            if (unitCount.HasValue)
            {
                return string.Format(unitCount.Value > 1
                    ? Resources_Strings.Generic_Units_Format_Plural
                    : Resources_Strings.Generic_Units_Format_Singular,
                    unitCount.Value);
            }

            return Resources_Strings.Generic_Unlimited_M_Singular;
        }
    }
}
