/*
 * Holds the editable state of a client-list filter and converts it to and from a ClientFilter.
 * InitializeAsync must run first. It stores the default filter, builds one checkable item per
 * activity returned by OrganisationDataService, then copies the current filter into the bound
 * properties through LoadValues. GetFilterAsync goes the other way: it clones the stored default
 * and overwrites each field from the properties. ClearFilterAsync reloads the default into the
 * properties. Remaining unit and day limits are shown as preset choices or a free-text "Other"
 * count, and both are written only while the unit-and-day toggle is on.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.OrganisationData;
using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Clients.List
{
    public class ClientFilterViewModel : ViewModelBase
    {
        #region 1. Properties

        /// <summary>
        /// Set by InitializeAsync and used as the template by both ClearFilterAsync and
        /// GetFilterAsync, so neither may be called before initialisation.
        /// </summary>
        ClientFilter defaultFilter;

        bool includeEnabled;
        public bool IncludeEnabled
        {
            get { return includeEnabled; }
            set
            {
                SetProperty(ref includeEnabled, value);
            }
        }
        bool includeDisabled;
        public bool IncludeDisabled
        {
            get { return includeDisabled; }
            set
            {
                SetProperty(ref includeDisabled, value);
            }
        }
        #region Activities
        /// <summary>
        /// Starts empty and is replaced wholesale in InitializeAsync. The view toggles each item's
        /// IsChecked, and GetFilterAsync reads only the checked items.
        /// </summary>
        ObservableCollection<ActivityCheckedItemViewModel> filterActivityItems = [];
        public ObservableCollection<ActivityCheckedItemViewModel> FilterActivityItems
        {
            get { return filterActivityItems; }
            set
            { SetProperty(ref filterActivityItems, value); }
        }

        #endregion

        #region Membership status
        bool includeMembershipOngoing;
        public bool IncludeMembershipOngoing
        {
            get { return includeMembershipOngoing; }
            set
            {
                SetProperty(ref includeMembershipOngoing, value);
            }
        }
        bool includeMembershipSuspended;
        public bool IncludeMembershipSuspended
        {
            get { return includeMembershipSuspended; }
            set
            {
                SetProperty(ref includeMembershipSuspended, value);
            }
        }
        bool includeMembershipCompleted;
        public bool IncludeMembershipCompleted
        {
            get { return includeMembershipCompleted; }
            set
            {
                SetProperty(ref includeMembershipCompleted, value);
            }
        }
        bool includeMembershipNone;
        public bool IncludeMembershipNone
        {
            get { return includeMembershipNone; }
            set
            {
                SetProperty(ref includeMembershipNone, value);
            }
        }
        #endregion

        #region Membership units and days remaining
        /// <summary>
        /// These strings double as selection values and numbers. LoadValues and GetFilterAsync call
        /// int.Parse on every constant except the "Other" ones, so each must stay a valid integer.
        /// "Other" means the count comes from the matching free-text field instead.
        /// </summary>
        public const string MaxRemainingUnitOtherValue = "Other";
        public const string MaxRemainingUnit0Value = "0";
        public const string MaxRemainingUnit2Value = "2";
        public const string MaxRemainingUnit4Value = "4";
        public const string MaxRemainingDayOtherValue = "Other";
        public const string MaxRemainingDay7Value = "7";
        public const string MaxRemainingDay30Value = "30";

        /// <summary>
        /// Master switch for both remaining-count limits. While false, GetFilterAsync writes null
        /// for the unit and day counts, whatever the selections and text fields hold.
        /// </summary>
        bool shouldFilterMembershipsByUnitAndDay;
        public bool ShouldFilterMembershipsByUnitAndDay
        {
            get { return shouldFilterMembershipsByUnitAndDay; }
            set
            {
                SetProperty(ref shouldFilterMembershipsByUnitAndDay, value);
            }
        }
        /// <summary>
        /// Defaults to "Other", which LoadValues also falls back to whenever the filter's count is
        /// null or matches no preset.
        /// </summary>
        string selectedMaxRemainingUnitValue = MaxRemainingUnitOtherValue;
        public string SelectedMaxRemainingUnitValue
        {
            get { return selectedMaxRemainingUnitValue; }
            set
            {
                SetProperty(ref selectedMaxRemainingUnitValue, value);
            }
        }
        string selectedMaxRemainingDayValue = MaxRemainingDayOtherValue;
        public string SelectedMaxRemainingDayValue
        {
            get { return selectedMaxRemainingDayValue; }
            set
            {
                SetProperty(ref selectedMaxRemainingDayValue, value);
            }
        }
        /// <summary>
        /// Read only when the matching selection is "Other". GetFilterAsync parses its Value with
        /// int.TryParse, so empty or non-numeric text becomes a null limit rather than an error.
        /// </summary>
        ValidatableString otherRemainingUnitCount = new(required: true);
        public ValidatableString OtherMaxRemainingUnitCount
        {
            get { return otherRemainingUnitCount; }
            set
            {
                SetProperty(ref otherRemainingUnitCount, value);
            }
        }
        ValidatableString maxRemainingDayCount = new(required: true);
        public ValidatableString OtherMaxRemainingDayCount
        {
            get { return maxRemainingDayCount; }
            set
            {
                SetProperty(ref maxRemainingDayCount, value);
            }
        }

        #endregion

        #region Account activation
        bool includeAccountActivated;
        public bool IncludeAccountActivated
        {
            get { return includeAccountActivated; }
            set
            {
                SetProperty(ref includeAccountActivated, value);
            }
        }
        bool includeAccountNotActivated;
        public bool IncludeAccountNotActivated
        {
            get { return includeAccountNotActivated; }
            set
            {
                SetProperty(ref includeAccountNotActivated, value);
            }
        }
        #endregion
        #endregion

        #region 2. Constructor

        public ClientFilterViewModel() : base()
        {
        }
        /// <summary>
        /// The activity list is filled before LoadValues runs, because LoadValues sets IsChecked on
        /// the items already in FilterActivityItems. Loading first would leave every activity
        /// unchecked.
        /// </summary>
        public async Task InitializeAsync(ClientFilter defaultFilter, ClientFilter currentFilter)
        {
            this.defaultFilter = defaultFilter;

            // Fill activities items
            var activities = await OrganisationDataService.GetAllActivitiesAsync(new()
            {
                IncludeDeleted = false,
                IncludeDisabled = false,
            });
            // Only non-deleted, non-disabled activities are requested, so an activity id in the
            // filter that matches none of these items is never shown and is dropped by the next
            // GetFilterAsync.
            FilterActivityItems = new ObservableCollection<ActivityCheckedItemViewModel>(activities.Select(activity => new ActivityCheckedItemViewModel()
            {
                ImageSource = ResourceHelper.GetImageSource("check_circle_outline.png"),
                Text = activity.Name,
                Value = activity,
            }));

            // Load filter values
            LoadValues(currentFilter);
        }

        /// <summary>
        /// Copies every field the view edits from the given filter into the bound properties. It
        /// serves both InitializeAsync (current filter) and ClearFilterAsync (default filter).
        /// </summary>
        void LoadValues(ClientFilter filter)
        {
            IncludeEnabled = filter.IncludeEnabled;
            IncludeDisabled = filter.IncludeDisabled;
            #region Activities
            foreach (ActivityCheckedItemViewModel activityItem in FilterActivityItems)
            {
                // A null IncludedActivities list leaves every item unchecked, and so does an id
                // that matches no item.
                activityItem.IsChecked = filter.IncludedActivities != null && filter.IncludedActivities.Exists(activityId => activityItem.Value.Id == activityId);
            }
            #endregion

            #region Membership statuses
            IncludeMembershipOngoing = filter.IncludeMembershipOngoing;
            IncludeMembershipSuspended = filter.IncludeMembershipSuspended;
            IncludeMembershipCompleted = filter.IncludeMembershipCompleted;
            IncludeMembershipNone = filter.IncludeMembershipNone;
            #endregion

            #region Account activation
            IncludeAccountActivated = filter.IncludeAccountActivated;
            IncludeAccountNotActivated = filter.IncludeAccountNotActivated;
            #endregion

            #region Membership max remaining day and unit counts
            // The toggle is turned on if either limit is set. For example, a unit count of 2 with
            // a null day count enables it; the day side then shows "Other" with empty text, which
            // GetFilterAsync turns back into null.
            ShouldFilterMembershipsByUnitAndDay = filter.MembershipMaxRemainingDayCount.HasValue || filter.MembershipMaxRemainingUnitCount.HasValue;

            // Maps a stored count to a preset when it equals one. For example, 4 gives "4", while
            // 7 or null gives "Other". The day selection below follows the same pattern with 7 and
            // 30.
            SelectedMaxRemainingUnitValue = filter.MembershipMaxRemainingUnitCount.HasValue && filter.MembershipMaxRemainingUnitCount.Value == int.Parse(MaxRemainingUnit0Value)
                                          ? MaxRemainingUnit0Value
                                          : filter.MembershipMaxRemainingUnitCount.HasValue && filter.MembershipMaxRemainingUnitCount.Value == int.Parse(MaxRemainingUnit2Value)
                                          ? MaxRemainingUnit2Value
                                          : filter.MembershipMaxRemainingUnitCount.HasValue && filter.MembershipMaxRemainingUnitCount.Value == int.Parse(MaxRemainingUnit4Value)
                                          ? MaxRemainingUnit4Value
                                          : MaxRemainingUnitOtherValue;
            SelectedMaxRemainingDayValue = filter.MembershipMaxRemainingDayCount.HasValue && filter.MembershipMaxRemainingDayCount.Value == int.Parse(MaxRemainingDay7Value)
                                         ? MaxRemainingDay7Value
                                         : filter.MembershipMaxRemainingDayCount.HasValue && filter.MembershipMaxRemainingDayCount.Value == int.Parse(MaxRemainingDay30Value)
                                         ? MaxRemainingDay30Value
                                         : MaxRemainingDayOtherValue;

            // The free text is filled only for a stored count that matched no preset. For example,
            // a unit count of 7 gives "Other" and the text "7", a count of 2 gives empty text, and
            // a null count gives empty text.
            OtherMaxRemainingUnitCount.Value = SelectedMaxRemainingUnitValue == MaxRemainingUnitOtherValue && filter.MembershipMaxRemainingUnitCount.HasValue
                                             ? filter.MembershipMaxRemainingUnitCount.Value.ToString()
                                             : string.Empty;
            OtherMaxRemainingDayCount.Value = SelectedMaxRemainingDayValue == MaxRemainingDayOtherValue && filter.MembershipMaxRemainingDayCount.HasValue
                                             ? filter.MembershipMaxRemainingDayCount.Value.ToString()
                                             : string.Empty;
            #endregion
        }

        #endregion

        #region 3. Methods

        /// <summary>
        /// Resets only the on-screen values to the default filter. It returns no filter, so the
        /// caller must still call GetFilterAsync to obtain one.
        /// </summary>
        public Task ClearFilterAsync()
        {
            LoadValues(defaultFilter);

            return Task.CompletedTask;
        }

        public Task<ClientFilter> GetFilterAsync()
        {
            // Starting from the default's clone keeps any ClientFilter fields this view does not
            // edit at their default values.
            ClientFilter filter = defaultFilter.Clone() as ClientFilter;
            filter.IncludeEnabled = IncludeEnabled;
            filter.IncludeDisabled = IncludeDisabled;

            #region Activities
            // Rebuilt only from the displayed items, so it is an empty list, never null, when
            // nothing is checked.
            filter.IncludedActivities = FilterActivityItems.Where(activityItem => activityItem.IsChecked)
                                                           .Select(checkedActivityItem => checkedActivityItem.Value.Id)
                                                           .ToList();
            #endregion

            #region Membership statuses
            filter.IncludeMembershipOngoing = IncludeMembershipOngoing;
            filter.IncludeMembershipSuspended = IncludeMembershipSuspended;
            filter.IncludeMembershipCompleted = IncludeMembershipCompleted;
            filter.IncludeMembershipNone = IncludeMembershipNone;
            #endregion

            #region Account activation
            filter.IncludeAccountActivated = IncludeAccountActivated;
            filter.IncludeAccountNotActivated = IncludeAccountNotActivated;
            #endregion

            #region Membership max remaining day and unit counts
            // Example trace: toggle off gives null. Toggle on with "2" gives 2. Toggle on with
            // "Other" and text "12" gives 12. Toggle on with "Other" and empty text gives null.
            filter.MembershipMaxRemainingUnitCount = !ShouldFilterMembershipsByUnitAndDay
                                                      ? null
                                                      : SelectedMaxRemainingUnitValue != MaxRemainingUnitOtherValue
                                                      ? int.Parse(SelectedMaxRemainingUnitValue)
                                                      : int.TryParse(OtherMaxRemainingUnitCount.Value, out int unitCount)
                                                      ? unitCount
                                                      : null;
            // Same rule as the unit count, using the day presets 7 and 30 or the free-text day
            // count.
            filter.MembershipMaxRemainingDayCount = !ShouldFilterMembershipsByUnitAndDay
                                                      ? null
                                                      : SelectedMaxRemainingDayValue != MaxRemainingDayOtherValue
                                                      ? int.Parse(SelectedMaxRemainingDayValue)
                                                      : int.TryParse(OtherMaxRemainingDayCount.Value, out int dayCount)
                                                      ? dayCount
                                                      : null;
            #endregion

            return Task.FromResult(filter);
        }

        #endregion
    }
}
