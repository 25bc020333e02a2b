/*
 * Builds the view models for a client's membership cards. For each requested status it asks the
 * membership service for that client's non-deleted memberships that have that status as of today.
 * It turns each membership into an item by loading its enabled, non-deleted activities and the
 * organisation activities they point to, then derives the status, the pending flag and the
 * validity text through the services. Whenever the status or the click command changes, the item
 * raises change notifications for the properties that depend on them, so bindings stay current.
 * Services are resolved from the IoC container on each call rather than held in fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.Converters;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.ViewModels.Memberships.List
{
    public class MembershipItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Runs one query per status, in list order, so the result is grouped by the caller's
        /// status order and each group is sorted newest first. An empty status list returns an
        /// empty list without calling the service.
        /// </summary>
        public static async Task<List<MembershipItemViewModel>> BuildMembershipItemsAsync(Guid clientId,
            List<MembershipStatusEnum> membershipStatuses)
        {
            var membershipViewModels = new List<MembershipItemViewModel>();

            foreach (var membershipStatus in membershipStatuses)
            {
                var membershipItems =
                    await BuildMembershipItemsAsync(clientId, membershipStatus);

                membershipViewModels.AddRange(membershipItems);
            }

            return membershipViewModels;
        }

        /// <summary>
        /// The filter holds a single status and today's date, so each query returns only
        /// memberships in that status as of today.
        /// </summary>
        private static async Task<List<MembershipItemViewModel>> BuildMembershipItemsAsync(Guid  clientId,
            MembershipStatusEnum membershipStatus)
        {
            var membershipService = IoC.Resolve<IMembershipService>();

            var filter = new MembershipFilter
            {
                ClientId = clientId,
                IncludeDeleted = false,
                MembershipStatuses = new MembershipStatusesFilter(atDate: DateTime.Today,
                    membershipStatuses: new List<MembershipStatusEnum> { membershipStatus })
            };

            var memberships = await membershipService.GetAllAsync(filter);
            return await BuildMembershipItemsAsync(memberships);
        }

        public static async Task<List<MembershipItemViewModel>> BuildMembershipItemsAsync(List<MembershipEntity> memberships)
        {
            var membershipViewModels = new List<MembershipItemViewModel>();

            // Builds items one after another in descending start-date order; each membership costs
            // two awaited service calls.
            foreach (MembershipEntity membership in memberships.OrderByDescending(o => o.StartDate))
            {
                var membershipItemViewModel = await BuildMembershipItemAsync(membership);
                membershipViewModels.Add(membershipItemViewModel);
            }

            return membershipViewModels;
        }

        public static async Task<MembershipItemViewModel> BuildMembershipItemAsync(MembershipEntity membership)
        {
            var membershipService = IoC.Resolve<IMembershipService>();
            var organisationDataService = IoC.Resolve<Services.OrganisationDataService.IOrganisationDataService>();

            // Only activities that are neither deleted nor disabled are loaded, so they are also
            // the only ones counted in the status calculation and shown in the list.
            var allMembershipActivities =
                await membershipService.GetAllMembershipActivitiesAsync(
                    new MembershipActivityFilter
                        { MembershipId = membership.Id, IncludeDeleted = false, IncludeDisabled = false });
            // Materialised once because the list is enumerated three times: for the activity ids,
            // for the status calculation and for the child items.
            var membershipActivities = allMembershipActivities.ToList();
            var activities =
                await organisationDataService.FindAllActivitiesAsync(membershipActivities
                    .Select(membershipActivity => membershipActivity.ActivityId));

            // ClickedCommand starts as null, so FrameBackgroundColor uses a transparent base until
            // a command is assigned.
            var membershipItemViewModel = new MembershipItemViewModel
            {
                MembershipId = membership.Id,
                Name = membership.Name,
                HasValidityLimit = membership.EndDate.HasValue,
                IsPending = membership.HasPendingInsert || membership.HasPendingUpdate,
                ValidityLimitDescription = membershipService.GetMembershipValidityDescription(membership.EndDate),
                ClickedCommand = null,
                MembershipStatus = membershipService.CalculateMembershipStatusByMembership(
                    membership,
                    membershipActivities,
                    DateTime.Now),
                MembershipActivities = new ObservableCollection<MembershipActivityItemViewModel>(
                    membershipActivities.Select(membershipActivity => new MembershipActivityItemViewModel
                    {
                        ActivityName = activities.First(activity => activity.Id == membershipActivity.ActivityId).Name,
                        MembershipActivityId = membershipActivity.Id,
                        RemainingUnitCount = membershipActivity.RemainingUnitCount,
                    }).OrderBy(o => o.ActivityName))
            };

            return membershipItemViewModel;
        }

        /// <summary>
        /// Backs MembershipStatus; IsSuspended, IsCompleted and FrameBackgroundColor are all
        /// derived from it.
        /// </summary>
        private MembershipStatusEnum membershipStatus;

        public MembershipStatusEnum MembershipStatus
        {
            get => membershipStatus;
            // Raises notifications for the three derived properties on every set, even when
            // SetProperty found the value unchanged.
            set
            {
                SetProperty(ref membershipStatus, value);
                OnPropertyChanged(nameof(IsSuspended));
                OnPropertyChanged(nameof(IsCompleted));
                OnPropertyChanged(nameof(FrameBackgroundColor));
            }
        }

        public bool IsSuspended => membershipStatus == MembershipStatusEnum.Suspended;

        public bool IsCompleted => membershipStatus == MembershipStatusEnum.Completed;

        public Guid MembershipId { get; set; }

        private string name;

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        private bool hasValidityLimit;

        public bool HasValidityLimit
        {
            get => hasValidityLimit;
            set => SetProperty(ref hasValidityLimit, value);
        }
        
        private string validityLimitDescription;

        public string ValidityLimitDescription
        {
            get => validityLimitDescription;
            set => SetProperty(ref validityLimitDescription, value);
        }

        private bool isPending;

        public bool IsPending
        {
            get => isPending;
            set => SetProperty(ref isPending, value);
        }

        /// <summary>
        /// Backing store for MembershipActivities, starting as an empty collection so bindings
        /// never see null before it is set.
        /// </summary>
        public ObservableCollection<MembershipActivityItemViewModel> membershipActivities = new ();

        public ObservableCollection<MembershipActivityItemViewModel> MembershipActivities
        {
            get => membershipActivities;
            set => SetProperty(ref membershipActivities, value);
        }

        private ICommand clickedCommand;

        public ICommand ClickedCommand
        {
            get => clickedCommand;
            // FrameBackgroundColor depends on whether a command exists, so assigning or clearing
            // the command re-raises it.
            set
            {
                SetProperty(ref clickedCommand, value);
                OnPropertyChanged(nameof(FrameBackgroundColor));
            }
        }

        /// <summary>
        /// Recomputed on every read with a new converter: the base is transparent when there is no
        /// command and the "WhiteColor" resource when there is one, and the converter then picks
        /// the colour for the current status.
        /// </summary>
        public Color FrameBackgroundColor
        {
            get {
                var converter = new MembershipStatusToFrameColorConverter(ClickedCommand == null ? Colors.Transparent : App.CurrentApp.GetColorFromRessource("WhiteColor"));
                return converter.GetBackgroundColor(MembershipStatus);
                
            }
        }

    }
}
