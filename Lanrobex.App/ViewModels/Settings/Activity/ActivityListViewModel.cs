/*
 * Loads the organisation's non-deleted activities and builds one ActivityItemViewModel per
 * activity, each with offer and client usage texts. It also opens ActivityPage to edit or create
 * an activity. InitializeAsync fetches the list and sorts it, then awaits two more service queries
 * per activity before replacing Activities. Both commands go through ShowActivityPageAsync, which
 * waits for the page's result; when anything changed, it marks Result as Changed and reloads the
 * whole list. Exceptions from commands and from loading go to ExceptionService and are not
 * rethrown.
 */
using Resources = Lanrobex.Application.Resources;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.Activity;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.Activity;

public class ActivityListViewModel : ViewModelBase
{
    private ObservableCollection<ActivityItemViewModel> activities = new();
    public ObservableCollection<ActivityItemViewModel> Activities
    {
        get => activities;
        set => SetProperty(ref activities, value);
    }
    
    
    /// <summary>
    /// Read by whoever opened this list. It stays Unchanged until a pushed ActivityPage returns
    /// something other than Unchanged, and nothing here sets it back.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;
    
    /// <summary>
    /// A new command instance is built each time the property is read; a null item is ignored.
    /// </summary>
    public ICommand ActivitySelectedCommand => new AsyncRelayCommand<ActivityItemViewModel>(async item =>
    {
        try
        {
            if(item != null)
                await ShowActivityPageAsync(item.Id);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CreateActivityCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // A null id opens the page without an existing activity.
            await ShowActivityPageAsync(null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    private async Task ShowActivityPageAsync(Guid? activityId)
    {
        var page = new ActivityPage(activityId);
        // Waits for the page to return its outcome; Inserted, Updated and Deleted all count as a
        // change.
        var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page);
        
        if(result != ContentActionExEnum.Unchanged)
        {
            Result = ChangedEnum.Changed;
            // Reloads the whole list rather than patching one row, so sort order and usage counts
            // are recomputed.
            await InitializeAsync();
        }
    }

    public ActivityListViewModel()
    {
    }
    
    
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {           
            var activityList = await OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter
            {
                IncludeDeleted = false
            });

            var viewModels = new List<ActivityItemViewModel>();

            // The key IsEnabled == false is false for enabled activities, and false sorts before
            // true, so enabled activities come first, and each group is ordered by Name.
            foreach (var activity in activityList.OrderBy(activity => activity.IsEnabled == false).ThenBy(activity => activity.Name))
            {

                // Each activity costs two awaited service calls in sequence, so loading time grows
                // with the number of activities.
                var (usageByClientDescription, hasClients) = await GetUsageByClientDescriptionAsync(activity.Id);

                viewModels.Add(new ActivityItemViewModel
                {
                    Id = activity.Id,
                    Name = activity.Name,
                    UsageInOfferDescription = await GetUsageInOfferDescriptionAsync(activity.Id),
                    UsageByClientsDescription = usageByClientDescription,
                    UsageByClientsColor = App.CurrentApp.GetColorFromRessource(hasClients ?  "GreenTextColor" : "RedTextColor"),
                    IsEnabled = activity.IsEnabled
                });
            }

            // Replacing the collection in one step makes the bound list change once rather than
            // once per item.
            this.Activities = new ObservableCollection<ActivityItemViewModel>(viewModels);
        }
        catch (Exception ex)
        {
           // On failure Activities keeps its previous content.
           await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private async Task<string> GetUsageInOfferDescriptionAsync(Guid activityId)
    {
        // Counts only offer links that are neither deleted nor disabled.
        var count = (await OrganisationDataService.GetAllOfferActivityAsync(new OfferActivityFilter
        {
            IncludeDeleted = false,
            ActivityId = activityId,
            IncludeDisabled = false
        })).Count;
        
        if(count == 0)
            return Resources.Resources_Strings.ActivityList_UsageInOfferDescriptionNotUsed;
        
        
        // A non-zero count goes into the localized format string; for example, 3 produces that
        // format with 3 in its placeholder.
        return string.Format(Resources.Resources_Strings.ActivityList_UsageInOfferDescriptionFormat, count);
    }

    private async Task<(string usageByClientDescription, bool hasClients)> GetUsageByClientDescriptionAsync(Guid activityId)
    {
        var clientList = await MembershipService.GetClientsWithRunningMembershipOnActivityAsync(activityId,false);
        
        // The returned flag picks the green or red colour in InitializeAsync: false here means
        // red.
        if(clientList.Count == 0)
            return (Resources.Resources_Strings.ActivityList_UsageByClientDescriptionNotUsed,false);
        
        return (string.Format(Resources.Resources_Strings.ActivityList_UsageByClientDescriptionFormat, clientList.Count),true);
    }
}
