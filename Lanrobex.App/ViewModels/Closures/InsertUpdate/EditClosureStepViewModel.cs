/*
 * Holds the state of one closure editing step (date range, reason, optional message text and when
 * that message starts showing) and turns it into a ClosureEntity. InitializeAsync loads the active
 * closure reasons, then either an existing closure or defaults, and only afterwards subscribes to
 * this object's own PropertyChanged. From then on, any change to ClosureReason or DateTimeRange
 * rebuilds the message text and remaps the message start choice. The commands open pickers, pages
 * or dialogs and write accepted results back into these properties, which feeds that same handler.
 * GetClosureAsync dereferences DateTimeRange, ClosureReason and MessageStartDateItem without null
 * checks, so they must be set before it runs.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;
using Lanrobex.App.ViewModels.Shared.SelectableDateTimeRange;
using Lanrobex.App.Views.Shared.PopupSelectableDate;
using Lanrobex.App.Views.Shared.SelectableDateTimeRange;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Filters.ReferenceData;
using Lanrobex.Domain.Models;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Closures.InsertUpdate;

public class EditClosureStepViewModel : ViewModelBase
{
    /// <summary>
    /// Null means a new closure is being created; it is set only by InitializeAsync and drives
    /// IsInsert and the pending insert/update flags in GetClosureAsync.
    /// </summary>
    public Guid? ClosureId { get; private set; }
    public bool IsInsert => ClosureId is null;

    private Guid organisationId;
    public Guid OrganisationId
    {
        get => organisationId;
        set => SetProperty(ref organisationId, value);
    }

    private DateTimeRange? dateTimeRange;
    public DateTimeRange? DateTimeRange
    {
        get => dateTimeRange;
        set => SetProperty(ref dateTimeRange, value);
    }

    /// <summary>
    /// Gets its single not-null-or-empty rule in AddValidations, and ValidateAll only checks it
    /// while ShouldShowClosureMessage is true.
    /// </summary>
    private ValidatableString message = new ValidatableString(true, false);
    public ValidatableString Message
    {
        get => message;
        set => SetProperty(ref message, value);
    }

    /// <summary>
    /// Backing store for ClosureReasons, filled by InitializeAsync with reasons that are neither
    /// deleted nor disabled.
    /// </summary>
    public List<ClosureReasonTextViewModel> closureReasons = new List<ClosureReasonTextViewModel>();
    private ClosureReasonTextViewModel? closureReason;
    public ClosureReasonTextViewModel? ClosureReason
    {
        get => closureReason;
        set => SetProperty(ref closureReason, value);
    }
    public List<ClosureReasonTextViewModel> ClosureReasons
    {
        get => closureReasons;
        set => SetProperty(ref closureReasons, value);
    }

    private bool shouldShowClosureMessage;
    public bool ShouldShowClosureMessage
    {
        get => shouldShowClosureMessage;
        set => SetProperty(ref shouldShowClosureMessage, value);
    }

    private SelectableDateViewModel? messageStartDateItem;
    public SelectableDateViewModel? MessageStartDateItem
    {
        get => messageStartDateItem;
        set => SetProperty(ref messageStartDateItem, value);
    }

    public ICommand ChooseDateRangeCommand
    {
        get
        {
            // Each read of the property builds a new command. The picker is seeded with the
            // current range, or today to tomorrow when none is chosen yet.
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    var viewModel = new SelectableDateTimeRangeViewModel(Resources_Strings.EditClosure_Step1_ChooseDuration,
                        DateTimeRange?.StartDateTime ?? DateTime.Today,
                        DateTimeRange?.EndDateTime ?? DateTime.Today.AddDays(1));

                    var page = new SelectableDateTimeRangePage(viewModel);

                    var result = await NavigationService.PushWithResultAsync<DateTimeRange?>(page);

                    // A null result means the picker was dismissed, so the current range is kept.
                    // Assigning a range fires the PropertyChanged handler, which recomputes the
                    // message and the message start item.
                    if (result is not null)
                        DateTimeRange = result;
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ChooseMessageStartDateCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    // The options are computed from the closure start, and the custom-date option
                    // carries the currently chosen date so the popup opens on it.
                    var selectedItems = GetMessageStartDateItems(DateTimeRange?.StartDateTime ?? DateTime.Today,
                        MessageStartDateItem?.ValidatableDate.Value ?? DateTime.Today);

                    // Matches on the option key. MessageStartDateItem is set during
                    // InitializeAsync, and First throws if nothing matches; that exception is
                    // passed to ExceptionService below.
                    var currentItem = selectedItems.First(item => item.Id == MessageStartDateItem!.Id);

                    var viewModel = new PopupSelectableDateViewModel(Resources_Strings.Dashboard_ExpiredMembership_PopupStartDateTitle, selectedItems, currentItem);

                    var popup = new _PopupSelectableDate(viewModel);

                    await NavigationService.PushPopupAsync(popup);

                    var popupResult = await popup.PopupClosedTask;

                    // Only an OK result applies the popup's selection; any other outcome leaves
                    // the current item unchanged.
                    if (popupResult == Domain.Enum.OKCancelEnum.OK)
                        MessageStartDateItem = viewModel.SelectedItem;
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ManageMessagesCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    var page = new Views.Settings.ClosureMessage.ClosureMessageListPage();

                    var result = await NavigationService.PushWithResultAsync<Domain.Enum.ChangedEnum>(page);

                    // The message is recomputed only when the list page reports a change that
                    // touched the currently selected reason. Recomputing overwrites Message.Value,
                    // replacing any text typed for it.
                    if (result == Domain.Enum.ChangedEnum.Changed && ClosureReason is not null && page.ResultClosureReasonIdsOfChangedClosureMessages.Contains(ClosureReason.Value.Id))
                        await RebuildMessageAsync();
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }


    public ICommand ShowClosureReasonTooltipCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_Warning,
                        Resources_Strings.EditClosure_FieldLabel_ClosureReasonInfo);
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand ShowMessageStartTooltipCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_MoreInformation,
                        Resources_Strings.EditClosure_FieldLabel_MessageStartDateInfo);
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    /// <summary>
    /// Validation rules are attached once, here, so Message keeps them for the object's lifetime.
    /// </summary>
    public EditClosureStepViewModel()
    {
        AddValidations();
    }

    /// <summary>
    /// Returns nine options in a fixed order. Each has a resource key as Id and localized text as
    /// label, and only the last one, the custom date, is flagged true. "Immediately" is always
    /// today, whatever the closure start. The month offsets use AddMonths, which clamps the day: a
    /// closure starting on the 31st gives a "1 month before" on the last day of the previous month
    /// when that month is shorter.
    /// </summary>
    private static List<SelectableDateViewModel> GetMessageStartDateItems(DateTime closureStartDate, DateTime sinceADateValue)
    {
        return new List<SelectableDateViewModel>()
        {
            new SelectableDateViewModel("Generic_Immediatly", Resources_Strings.Generic_Immediatly , DateTime.Today, false),
            new SelectableDateViewModel("Generic_Time_0DayClosure", Resources_Strings.Generic_Time_0DayClosure , closureStartDate.AddDays(0), false),
            new SelectableDateViewModel("Generic_Time_1DayBefore", Resources_Strings.Generic_Time_1DayBefore , closureStartDate.AddDays(-1), false),
            new SelectableDateViewModel("Generic_Time_2DaysBefore", Resources_Strings.Generic_Time_2DaysBefore , closureStartDate.AddDays(-2), false),
            new SelectableDateViewModel("Generic_Time_1WeekBefore", Resources_Strings.Generic_Time_1WeekBefore , closureStartDate.AddDays(-7), false),
            new SelectableDateViewModel("Generic_Time_2WeeksBefore", Resources_Strings.Generic_Time_2WeeksBefore , closureStartDate.AddDays(-14), false),
            new SelectableDateViewModel("Generic_Time_1MonthBefore", Resources_Strings.Generic_Time_1MonthBefore , closureStartDate.AddMonths(-1), false),
            new SelectableDateViewModel("Generic_Time_2MonthsBefore", Resources_Strings.Generic_Time_2MonthsBefore , closureStartDate.AddMonths(-2), false),
            new SelectableDateViewModel("Generic_FromADate", Resources_Strings.Generic_FromADate , sinceADateValue, true),
        };
    }

    private void AddValidations()
    {
        Message.Validations.Add(new IsNotNullOrEmptyRule<string>());
    }

    /// <summary>
    /// The date range is checked first, and the message is only checked when it is shown. Only the
    /// first error of Message is reported.
    /// </summary>
    public bool ValidateAll(out string? errorMessage)
    {
        if (DateTimeRange is null)
        {

            errorMessage = Resources_Strings.EditClosure_Error_PleaseChooseClosingPeriod;
            return false;
        }

        if (ShouldShowClosureMessage && !Message.Validate())
        {
            errorMessage = Message.Errors.First();
            return false;
        }

        errorMessage = null;
        return true;
    }

    private async Task RebuildMessageAsync()
    {
        Message.Value = await CalculateMessageAsync();
    }

    public async Task<string> CalculateMessageAsync()
    {
        // Uses the active closure message format for the selected reason if one exists, otherwise
        // the reason's default format. The result is then filled in from the date range and
        // organisation. ClosureReason must be set before this is called.
        var messageFormat = (await OrganisationDataService.GetClosureMessageActiveByReasonIdAsync(ClosureReason!.Value.Id))?.MessageFormat ?? ClosureReason.Value.GetDefaultMessageFormat();
        return await ClosureService.FormatMessageAsync(messageFormat, DateTimeRange, OrganisationId);
    }

    /// <summary>
    /// Order matters here. The PropertyChanged handler is removed first so that the many property
    /// assignments below do not each trigger a message rebuild, and it is re-added only if loading
    /// succeeds. The finally block clears IsBusy and marks the view model initialized even when
    /// loading throws.
    /// </summary>
    public async Task InitializeAsync(Guid? closureId)
    {
        IsBusy = true;

        try
        {
            PropertyChanged -= EditClosureStepViewModel_PropertyChanged;

            var closureReasonEntities = await ReferenceDataService.GetAllClosureReasonsAsync(new ClosureReasonFilter() { IncludeDeleted = false, IncludeDisabled = false });
            ClosureReasons = closureReasonEntities.Select(entity => new ClosureReasonTextViewModel(entity, entity.GetLabel())).ToList();

            ClosureId = closureId;

            if (ClosureId != null)
            {
                var entity = await OrganisationDataService.FindClosureAsync(closureId!.Value);

                // An unknown id aborts initialization; the exception passes through the finally
                // block to the caller.
                if (entity is null)
                    throw new ApplicationDataException($"Invalid data : No local closure found with Id='{closureId.Value}'");

                {
                    DateTimeRange = new DateTimeRange(entity.StartDate, entity.EndDate);
                    var hasMessage = !string.IsNullOrEmpty(entity.Message);
                    var messageStartDateItems = GetMessageStartDateItems(entity.StartDate, entity.MessageStartDate);
                    // First returns the earliest option whose date equals the stored one, so a
                    // preset is preferred over the custom option. For example, a message start
                    // equal to the closure start picks the same-day option, not "from a date". A
                    // date matching no preset still matches the last option, which was built with
                    // that same date.
                    MessageStartDateItem = messageStartDateItems.First(item => item.ValidatableDate.Value == entity.MessageStartDate);
                    ShouldShowClosureMessage = hasMessage;
                    ClosureReason = ClosureReasons.FirstOrDefault(closureReason => closureReason.Value.Id == entity.ClosureReasonId);
                    OrganisationId = entity.OrganisationId;
                    // A stored message is kept as it was entered; a closure without one gets the
                    // text computed from its reason's format.
                    Message.Value = hasMessage ? entity.Message : await CalculateMessageAsync();
                }
            }
            else
            {
                // defaults
                DateTime today = DateTime.Today;
                DateTimeRange = null;
                Message.Value = null;
                var messageStartDateItems = GetMessageStartDateItems(today, today);
                // New closures default to the "Immediately" option.
                MessageStartDateItem = messageStartDateItems[0];
                ShouldShowClosureMessage = false;
                // Prefers the reason whose French label equals the seeded first reason label,
                // falling back to the first reason; an empty reason list makes First throw.
                ClosureReason = ClosureReasons.FirstOrDefault(o => o.Value.LabelFr == InitialContent.ClosureReason_01_Label) ?? ClosureReasons.First();

                var accountEntity = await AccountService.GetSavedAccountEntityAsync();
                OrganisationId = accountEntity.OrganisationId;
            }

            PropertyChanged += EditClosureStepViewModel_PropertyChanged;
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Runs only after InitializeAsync has subscribed it, and reacts only to ClosureReason and
    /// DateTimeRange. MessageStartDateItem and Message.Value assignments made inside it do not
    /// match those names, so it does not re-enter itself. As an async void handler, any failure is
    /// swallowed by the catch, which also skips the start-item rebuild.
    /// </summary>
    private async void EditClosureStepViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    { 
        if(e.PropertyName == nameof(ClosureReason) || e.PropertyName == nameof(DateTimeRange))
        {
            IsBusy = true;
            try
            {
                await RebuildMessageAsync();
                if(e.PropertyName == nameof(DateTimeRange))
                {
                    RebuildMessageStartDateItem();
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }

    /// <summary>
    /// Rebuilds the options against the new closure start and keeps the same choice by label. For
    /// example, with "1 week before" selected, moving the start forward three days moves the
    /// message start forward three days too. The custom option keeps its own date, or takes the
    /// closure start if it has none. If no label matches, the previous item stays.
    /// </summary>
    private void RebuildMessageStartDateItem()
    {
        var items = GetMessageStartDateItems(DateTimeRange!.Value.StartDateTime, MessageStartDateItem!.ValidatableDate.Value ?? DateTimeRange!.Value.StartDateTime);
        var found = items.FirstOrDefault(item => item.Label == MessageStartDateItem!.Label);
        if(found is null)
            return;
        MessageStartDateItem = found;
    }

    /// <summary>
    /// The organisation is read from the saved account, not from OrganisationId. An existing
    /// closure keeps its id and stored creation date, while a new one gets a fresh id and the
    /// current UTC time. The message is stored only when shown.
    /// </summary>
    public async Task<ClosureEntity> GetClosureAsync()
    {
        var accountEntity = await AccountService.GetSavedAccountEntityAsync();

        var closureId = ClosureId ?? Guid.NewGuid();
        var entity = ClosureId is not null ? await OrganisationDataService.FindClosureAsync(ClosureId.Value) : null;
        return new ClosureEntity()
        {
            Id = closureId,
            OrganisationId = accountEntity.OrganisationId,
            ClosureReasonId = ClosureReason!.Value.Id,
            StartDate = DateTimeRange!.Value.StartDateTime,
            EndDate = DateTimeRange!.Value.EndDateTime,
            Message = ShouldShowClosureMessage ? Message.Value : null,
            MessageStartDate = MessageStartDateItem!.ValidatableDate.Value!.Value,
            IsDeleted = false,
            IsEnabled = true,
            HasPendingInsert = IsInsert,
            HasPendingUpdate = !IsInsert,
            CreationDate = entity?.CreationDate ?? DateTimeService.UtcNowOffset
        };
    }
}
