/*
 * Loads the closures whose end falls within the last year and exposes them as ClosureItemViewModel
 * rows. Commands create or edit a closure, extend memberships over a closure's period, message
 * clients about it, and delete it online. Each command that changes data sets Result to Changed
 * and reloads through InitializeAsync. The two follow-up flags are refreshed either by that reload
 * or, for messaging, directly on the item. IsBusy is raised around the work, and exceptions are
 * routed to ExceptionService instead of propagating.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Helpers;
using Lanrobex.Domain.Enum;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.Views.Closures.InsertUpdate;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Application.Resources;
using Lanrobex.App.Views.Memberships.Extend;
using Lanrobex.App.ViewModels.Memberships.Extend;
using Lanrobex.Domain.Models;
using System.ComponentModel.DataAnnotations;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.OrganisationDataService;

namespace Lanrobex.App.ViewModels.Closures.List
{
    public class ClosureListViewModel : ViewModelBase
    {
        /// <summary>
        /// This starts as Unchanged and is set to Changed after any successful create, edit,
        /// extension or delete. Nothing here sets it back.
        /// </summary>
        public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

        private ObservableCollection<ClosureItemViewModel> closures = new ObservableCollection<ClosureItemViewModel>();
        public ObservableCollection<ClosureItemViewModel> Closures
        {
            get
            {
                return this.closures;
            }

            set
            {
                SetProperty(ref this.closures, value);
            }
        }

        /// <summary>
        /// The item parameter is unused: a null id opens the closure page in creation mode. Unlike
        /// the other commands, this one does not toggle IsBusy.
        /// </summary>
        public ICommand CreateClosureCommand => new AsyncRelayCommand<ClosureItemViewModel>(async (item) =>
        {
            try
            {
                await this.ShowClosurePageAsync(null);
            }
            catch (Exception ex)
            {
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// Operates exactly as "ExtendMembershipsPage.xaml.cs.ExtendMembershipsButton_Clicked(...)",
        /// except that it does not add the starts-before-planning check since the point here is
        /// to add a closure in the past.
        /// </summary>
        public ICommand ExtendMembershipCommand => new AsyncRelayCommand<ClosureItemViewModel>(async (item) =>
        {
            // IsBusy is set before the first await, so the busy state shows while memberships
            // load.
            this.IsBusy = true;
            try
            {
                // Query the members that should be extended
                var membershipEntitiesForPeriod = await this.MembershipService.GetAllOngoingWithEndDateValidDuringPeriodAsync(item.StartDateTime, item.EndDateTime);

                // Compute texts that will be displayed in the ExtendMemberships screen
                var (dateFormattedLongWithDayAndYear, dateFormattedLongWithWeekday) = DateTimeRangeHelper.GetDateLongLabels(new DateTimeRange(item.StartDateTime, item.EndDateTime));
                var unselectedMembershipsBetweenShortDate = dateFormattedLongWithDayAndYear;
                var unselectedMembershipsBetweenLongDate = dateFormattedLongWithWeekday;
                // Only the day count is passed on, and partial days are already rounded up. For
                // example, 08:00 to 18:00 two days later extends by 3 days.
                var duration = item.GetDurationInDays().days;
                var lastSelectableSessionFormat = string.Format(Resources_Strings.ExtendMemberships_MembershipDescription_ActiveBetweenFormat, unselectedMembershipsBetweenShortDate, unselectedMembershipsBetweenLongDate);
                var lastUnselectableSessionFormat = string.Format(Resources_Strings.ExtendMemberships_MembershipDescription_NoneActiveBetweenFormat, unselectedMembershipsBetweenShortDate, unselectedMembershipsBetweenLongDate);

                // The false argument requests the second label style; those labels go into the
                // default reason text together with the closure reason.
                var (fromDateShort, toDateShort) = DateTimeRangeHelper.GetDateLongLabels(new DateTimeRange(item.StartDateTime, item.EndDateTime), false);
                var reasonForClosureFormat = string.Format(Resources_Strings.ExtendMemberships_DefaultReasonForClosureFormat, fromDateShort, toDateShort, item.ClosureReasonLabel);

                var extendMembershipParameter = new ExtendMembershipsParameter(
                    membershipEntitiesForPeriod,
                    lastSelectableSessionFormat,
                    lastUnselectableSessionFormat,
                    duration,
                    reasonForClosureFormat,
                    item.ClosureId);

                var extendMembershipsPage = new ExtendMembershipsPage(extendMembershipParameter);
                // This waits until the extension page closes. Only OK reloads the list, so a
                // cancel leaves the rows and Result untouched.
                var extendMembershipsOutcome = await this.NavigationService.PushWithResultAsync(extendMembershipsPage);
                if (extendMembershipsOutcome == OKCancelEnum.OK)
                {
                    this.Result = ChangedEnum.Changed;
                    // Reloading rebuilds every item, so IsMembershipExtensionPerformed reflects
                    // what the backend now stores.
                    await this.InitializeAsync();
                }
            }
            catch (Exception ex)
            {
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public ICommand SendMessageCommand => new AsyncRelayCommand<ClosureItemViewModel>(async (item) =>
        {
            this.IsBusy = true;
            try
            {
                var suggestedMessage = await this.ClosureService.GetClosureSuggestedMessageAsync(item.ClosureId);
                var allClients = await this.ClientService.GetAllClientsWithOngoingMembershipAsync();
                // The recipients are every client with an ongoing membership, not only those whose
                // memberships overlap the closure.
                var editMessagePage = new Views.Shared.Messaging.EditMessagePage(allClients.Select(client => client.Id).ToList(), suggestedMessage);
                var result = await this.NavigationService.PushWithResultAsync(editMessagePage);
                // Any result other than Unchanged counts as messages sent.
                if (result != ChangedEnum.Unchanged)
                {
                    // Only remember on backend server that we just sent messages to members concerned by closures
                    // if we were able to properly send the email.
                    try
                    {
                        // Save results on the backend library only if our attempt to tell the clients
                        // was successful. Otherwise, it means that we should retry later. Therefore
                        // we will keep a record that the clients are yet to be told.
                        var outcome = await this.OrganisationDataService.MarkClosureWithMessagingClientsPerformedOnlineAsync(item.ClosureId);
                        if (outcome.Succeeded)
                        {
                            // The item is updated in place instead of reloading the list; the
                            // property setter raises the change so the row refreshes.
                            item.IsMessagingClientsPerformed = true;
                        }
                    }
                    catch
                    {
                        // The failure is logged as a warning and swallowed, so the outer handler
                        // does not report the send as failed. The item flag stays false, marking
                        // the clients as not yet told.
                        var message = $"Failed to tell the backend that messages has been sent on closure with id='{item.ClosureId}'. This exception was handled and can be ignored.";
                        await LoggerService.DebugAsync(message, CrashCategoryEnum.WARNING);
                    }
                }
            }
            catch (Exception ex)
            {
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public ICommand EditClosureCommand => new AsyncRelayCommand<ClosureItemViewModel>(async (item) =>
        {
            this.IsBusy = true;
            try
            {
                await this.ShowClosurePageAsync(item.ClosureId);
            }
            catch (Exception ex)
            {
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public ICommand DeleteClosureCommand => new AsyncRelayCommand<ClosureItemViewModel>(async (item) =>
        {
            this.IsBusy = true;
            try
            {
                // We only allow to delete if online, otherwise the appointment would reapper the next time we synchronise
                if (!await this.ConnectivityService.AssertOnlineWithDialog())
                {
                    return;
                }

                var okCancel = await this.DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.ClosureList_ConfirmDeleteTitle,
                    string.Format(Resources_Strings.ClosureList_ConfirmDeleteMessageFormat, item.StartDateTimeString, item.EndDateTimeString),
                    okText: Resources_Strings.Generic_Delete,
                    cancelText: Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("delete.png"));
                if (okCancel == OKCancelEnum.OK)
                {
                    var outcome = await this.OrganisationDataService.DeleteClosureOnlineAsync(item.ClosureId);
                    // On failure a snackbar is shown and the method returns without changing
                    // Result or reloading.
                    if (outcome.Succeeded == false)
                    {
                        this.DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete);
                        return;
                    }

                    this.Result = ChangedEnum.Changed;
                    await this.InitializeAsync();
                }
            }
            catch (Exception ex)
            {
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        private async Task ShowClosurePageAsync(Guid? closureId)
        {
            // A null id means a new closure; otherwise the page edits the closure with that id.
            var editClosurePage = new EditClosurePage(closureId);
            var outcome = await this.NavigationService.PushWithResultAsync(editClosurePage);
            if (outcome == OKCancelEnum.OK)
            {
                this.Result = ChangedEnum.Changed;
                // The reload happens only when the page returns OK.
                await this.InitializeAsync();
            }
        }

        /// <summary>
        /// expandedClosureId, when given, marks the single item that starts expanded. Other items
        /// start collapsed.
        /// </summary>
        public async Task InitializeAsync(Guid? expandedClosureId = null)
        {
            this.IsBusy = true;
            try
            {
                // Deleted closures are excluded, and only closures ending on or after one year
                // before now are returned.
                var filter = new ClosureFilter
                {
                    IncludeDeleted = false,
                    MinEndDate = DateTime.Now.AddYears(-1) // We only want 1 year of history in here
                };
                var entities = await this.OrganisationDataService.GetAllClosuresAsync(filter);

                var viewModels = new List<ClosureItemViewModel>();
                var dateNow = DateTime.Now;
                // The second ordering sets the primary key, so rows come out by EndDate
                // descending.
                foreach (var closureEntity in entities.OrderByDescending(closure => closure.StartDate).OrderByDescending(closure => closure.EndDate))
                {
                    // The reason is looked up once per closure, one awaited call after another.
                    var closureReasonEntity = await this.ReferenceDataService.FindClosureReasonAsync(closureEntity.ClosureReasonId);
                    var viewModel = new ClosureItemViewModel(
                        closureEntity.Id,
                        new DateTimeRange(closureEntity.StartDate, closureEntity.EndDate),
                        closureReasonEntity.GetLabel(),
                        (expandedClosureId != null && expandedClosureId.Value == closureEntity.Id),
                        dateNow,
                        closureEntity.IsMembershipExtensionPerformed,
                        closureEntity.IsMessagingClientsPerformed);

                    viewModels.Add(viewModel);
                }

                // Replacing the collection raises a single Closures change instead of one
                // notification per added item.
                this.Closures = new(viewModels);
            }
            catch (Exception ex)
            {
                // On failure the previous Closures collection stays in place.
                await this.ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        }
    }
}
