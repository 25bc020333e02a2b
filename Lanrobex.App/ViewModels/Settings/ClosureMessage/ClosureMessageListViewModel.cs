/*
 * Builds the closure-message settings list by pairing every enabled, non-deleted closure reason
 * with its organisation closure message, falling back to the reason's default format. Selecting a
 * row opens ClosureMessagePage for that reason and waits for its result. Any outcome other than
 * Unchanged marks the list as Changed, records the reason id and reloads the whole list through
 * InitializeAsync. Callers read Result and the recorded ids after this page closes.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.ClosureMessage;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Domain.Filters.ReferenceData;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.ClosureMessage;

public class ClosureMessageListViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Stays Unchanged until at least one pushed page reports a change. It never resets back, even
    /// if later pages report nothing.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    /// <summary>
    /// Reason ids, not message ids, of every entry changed while this list was open. Entries are
    /// added through AddIfNotExists after each changed result.
    /// </summary>
    public List<Guid> ResultClosureReasonIdsOfChangedClosureMessages = new List<Guid>();

    public ObservableCollection<ClosureMessageItemViewModel> ClosureMessages
    {
        get => closureMessages;
        set => SetProperty(ref closureMessages, value);
    }


    /// <summary>
    /// A new command is built each time the getter is read. A null item does nothing, and failures
    /// go to ExceptionService rather than propagating to the UI.
    /// </summary>
    public ICommand ClosureMessageSelectedCommand
    {
        get
        {
            return new AsyncRelayCommand<ClosureMessageItemViewModel?>(
                async (item) =>
                {
                    try
                    {
                        if (item != null)
                        {
                            await ShowClosureMessagePageAsync(item.ClosureReasonId);
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
        }
    }

    private async Task ShowClosureMessagePageAsync(Guid closureReasonId)
    {
        var page = new ClosureMessagePage(closureReasonId);

        // Waits until ClosureMessagePage closes. The boolean argument is passed to the navigation
        // service as shown.
        var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page, true);
        if(result != ContentActionExEnum.Unchanged)
        {
            Result = ChangedEnum.Changed;

            ResultClosureReasonIdsOfChangedClosureMessages.AddIfNotExists(closureReasonId);

            //refresh
            await InitializeAsync();
        }
    }

    #endregion

    #region Fields
    private ObservableCollection<ClosureMessageItemViewModel> closureMessages = new ObservableCollection<ClosureMessageItemViewModel>();

    #endregion

    #region Constructors
    public ClosureMessageListViewModel()
    {

    }

    #endregion

    #region Methods
    /// <summary>
    /// Loads the two sets one after the other, then joins them in memory. On any exception the
    /// existing ClosureMessages collection is kept and IsBusy is still cleared.
    /// </summary>
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            var closureReasonEntities = await ReferenceDataService.GetAllClosureReasonsAsync(new ClosureReasonFilter() { IncludeDeleted = false, IncludeDisabled = false });

            var closureMessageEntities = await OrganisationDataService.GetAllClosureMessagesAsync(new ClosureMessageFilter() { IncludeDeleted = false, IncludeDisabled = false });

            var viewModels = new List<ClosureMessageItemViewModel>();
            // OrderBy on !IsEnabled puts false before true, so enabled reasons come first. For
            // example, enabled B, disabled A and enabled C give B, C, A, each group ordered by
            // label.
            foreach (ClosureReasonEntity closureReasonEntity in closureReasonEntities.OrderBy(closureReason => !closureReason.IsEnabled)
                                                                                     .ThenBy(closureMessage => closureMessage.GetLabel()))
            {
                // Matches on ClosureReasonId. If several messages share one reason, the first in
                // the returned order wins.
                ClosureMessageEntity? closureMessageEntity = closureMessageEntities.FirstOrDefault(currentClosureMessage => currentClosureMessage.ClosureReasonId == closureReasonEntity.Id);
                String messageFormat = closureMessageEntity?.MessageFormat ?? closureReasonEntity.GetDefaultMessageFormat();
                viewModels.Add(new ClosureMessageItemViewModel()
                {
                    ClosureReasonId = closureReasonEntity.Id,
                    ClosureMessageId = closureMessageEntity?.Id,
                    Label = closureReasonEntity.GetLabel(),
                    MessageFormat = messageFormat
                });
            }

            // Replaced as a whole collection so that the property setter, rather than per-item
            // changes, notifies the view.
            ClosureMessages = new ObservableCollection<ClosureMessageItemViewModel>(viewModels);

        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
        }
    }

    #endregion
}
