/*
 * Edits a single offer; InitializeAsync must run first, since it sets OfferId and insert mode,
 * loads the duration list and, for an existing offer, its name, enabled flag, validity and
 * activity rows. A null id instead prepares an empty, enabled offer with a three-month default
 * duration. Activity rows carry an IsDeleted flag that validation and saving respect, and new rows
 * are added through a popup that offers only activities not already present. SaveCommand
 * validates, checks connectivity and sends the offer and its rows in one online call;
 * DeleteCommand and ArchiveUnarchiveCommand act online on the stored offer after a confirmation
 * dialog. Result records what succeeded and is exposed through GetResultAsync.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.ReferenceData;
using Lanrobex.App.ViewModels.Settings.Activity.Popup;
using Lanrobex.App.Views.Settings.Activity.Popup;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;


namespace Lanrobex.App.ViewModels.Settings.Offer
{
    public class OfferViewModel : ViewModelBase
    {
        /// <summary>
        /// Null means the page is creating a new offer; it is set only by InitializeAsync and
        /// decides whether save, delete and archive touch an existing record.
        /// </summary>
        private Guid? OfferId = null;

        private bool isInsert;
        public bool IsInsert
        {
            get => this.isInsert;
            set => SetProperty(ref this.isInsert, value);
        }
        /// <summary>
        /// A DataAnnotations rule is added to this instance in the constructor.
        /// </summary>
        private ValidatableString name = new(true, false);
        public ValidatableString Name
        {
            get => this.name;
            set => SetProperty(ref this.name, value);
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get => this.isEnabled;
            set => SetProperty(ref this.isEnabled, value);
        }
        /// <summary>
        /// When false, a save stores no duration even if SelectedDuration is set.
        /// </summary>
        private bool hasValidityLimit;
        public bool HasValidityLimit
        {
            get => this.hasValidityLimit;
            set => SetProperty(ref this.hasValidityLimit, value);
        }

        /// <summary>
        /// True only for an existing offer, as set in InitializeAsync.
        /// </summary>
        private bool showActions;
        public bool ShowActions
        {
            get => this.showActions;
            set => SetProperty(ref this.showActions, value);
        }
        /// <summary>
        /// Stays Unchanged until a save, delete or archive toggle succeeds.
        /// </summary>
        public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;

        /// <summary>
        /// Returns the current value at once as a completed task.
        /// </summary>
        public Task<ContentActionExEnum> GetResultAsync() => Task.FromResult(Result);

        private ObservableCollection<DurationViewModel> allDurations = new();
        public ObservableCollection<DurationViewModel> AllDurations
        {
            get => this.allDurations;
            set => SetProperty(ref this.allDurations, value);
        }
        /// <summary>
        /// Preselected in InitializeAsync to the zero-year, three-month duration when the offer has
        /// no stored duration.
        /// </summary>
        private DurationViewModel? selectedDuration;
        public DurationViewModel? SelectedDuration
        {
            get => this.selectedDuration;
            set => SetProperty(ref this.selectedDuration, value);
        }

        private ObservableCollection<OfferActivityViewModel> offerActivityViewModels = new();
        public ObservableCollection<OfferActivityViewModel> OfferActivityViewModels
        {
            get => this.offerActivityViewModels;
            set => SetProperty(ref this.offerActivityViewModels, value);
        }

        
        public ICommand AddOfferActivityCommand => new AsyncRelayCommand(async ()=>
        {
            this.IsBusy = true;

            try
            {
                // Keeps enabled, non-deleted activities that no live row already uses. Example:
                // rows for A (live) and B (IsDeleted), catalogue A, B, C: the popup offers B and
                // C, so a deleted activity can be added again as a fresh row.
                var activities = (await OrganisationDataService.GetAllActivitiesAsync(new()
                {
                    IncludeDeleted = false,
                    IncludeDisabled = false
                })).Where(activity => this.OfferActivityViewModels.FirstOrDefault(oa => !oa.IsDeleted && oa.ActivityId == activity.Id) == null).ToList();

                // With nothing left to add, an information dialog is shown and no popup opens.
                if(activities.Count == 0)
                {
                    await this.DialogService.ShowModalOkAsync(
                        Resources_Strings.Offer_ActivityNoneRemainingTitle,
                        Resources_Strings.Offer_ActivityNoneRemainingDescription,
                        null,
                        null,
                        null,
                        ButtonStyleEnum.Normal);
                    return;
                }

                var popupActivityListViewModel = new PopupActivityListViewModel(Resources_Strings.Offer_SelectActivityTitle, Resources_Strings.Offer_SelectActivitySubTitle, activities, null, Resources_Strings.Offer_PopupActivity_AddButtonText);
                var popupActivityList = new _PopupActivityList(popupActivityListViewModel);

                await NavigationService.PushPopupAsync(popupActivityList, true);
                // The popup is pushed first and its PopupClosedTask is then awaited to learn
                // whether the user confirmed.
                OKCancelEnum result = await popupActivityList.PopupClosedTask;
                if (result == OKCancelEnum.OK)
                {
                    // Each chosen activity becomes a row with a null Id, which the save turns into
                    // a pending insert, and with no unit limit.
                    foreach(PopupActivityItemViewModel item in popupActivityListViewModel.SelectedActivities)
                    {
                        var newOfferActivityVm = new OfferActivityViewModel()
                        {
                            HasLimitedUnits = false,
                            Id = null,
                            IsDeleted = false,
                            ActivityId = item.Id,
                            ActivityName = item.Name
                        };
                        // UnitCount starts empty; a save parses it only when HasLimitedUnits is
                        // true.
                        newOfferActivityVm.UnitCount.Value = string.Empty;
                        this.OfferActivityViewModels.Add(newOfferActivityVm);
                    }
                }

            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });
        
        
        public ICommand SaveCommand => new AsyncRelayCommand(async () =>
        {
            this.IsBusy = true;
            try
            {
                // Validation runs before anything else; on failure only a snack bar is shown and
                // nothing is sent.
                if (!ValidateAll(out string? message))
                {
                    this.DialogService.ShowSnackBar(message);
                    return;
                }

                // Stops when the connectivity check returns false, so no save is attempted
                // offline.
                if (!await ConnectivityService.AssertOnlineWithDialog())
                    return;

                // A new offer gets a fresh Guid and the saved account's organisation and is
                // flagged for insert; an existing one is re-read from the store so fields not
                // edited here keep their stored values.
                var offer = this.OfferId == null ? new OfferEntity() 
                    { 
                        Id = Guid.NewGuid(),
                        OrganisationId = (await AccountService.GetSavedAccountEntityAsync()).OrganisationId,
                        IsDeleted = false,
                        HasPendingInsert = true,
                        HasPendingUpdate = false

                    } : await OrganisationDataService.FindOfferAsync(this.OfferId.Value);
                // ValidateAll has already rejected HasValidityLimit with no SelectedDuration.
                offer.DurationId = HasValidityLimit ? SelectedDuration?.Id : null;
                offer.Name = Name.Value;
                offer.IsEnabled = IsEnabled;

                // Keeps live rows plus deleted rows that already exist in the store, so their
                // deletion is sent. A row added and deleted in this session (Id null, IsDeleted
                // true) is dropped, since there is nothing stored to delete.
                var offerActivities = this.OfferActivityViewModels
                    .Where(offerActivityVm => !offerActivityVm.IsDeleted || offerActivityVm.Id != null)
                    .Select(offerActivityVm => new OfferActivityEntity()
                    {
                        Id = offerActivityVm.Id == null ? Guid.NewGuid() : offerActivityVm.Id.Value,
                        HasPendingInsert = offerActivityVm.Id == null,
                        HasPendingUpdate = offerActivityVm.Id != null,
                        IsDeleted = offerActivityVm.IsDeleted,
                        IsEnabled = true,
                        OfferId = offer.Id,
                        ActivityId = offerActivityVm.ActivityId,
                        UnitCount = !offerActivityVm.HasLimitedUnits ? null : int.Parse(offerActivityVm.UnitCount.Value)
                    }).ToList();

                // The offer and all its rows go in one online call.
                ResultDto result = await OrganisationDataService.InsertOrUpdateOfferWithActivitiesOnlineAsync(offer, offerActivities);
                // On failure the server's message is shown in a modal, the page stays open and
                // Result is unchanged.
                if (!result.Succeeded)
                {
                    await this.DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_SaveFailed,
                        result.Message,
                        null,
                        null,
                        ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                        ButtonStyleEnum.Normal);
                    return;
                }

                // IsInsert was fixed by InitializeAsync, so the reported action matches the mode
                // the page was opened in.
                Result = IsInsert ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;
                // Result is set before popping so it is already final when the page closes.
                await this.NavigationService.PopAsync();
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

        public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
        {
            this.IsBusy = true;
            try
            {
                // A new offer has no stored record, so delete does nothing.
                if (this.OfferId == null)
                    return;

                if (!await ConnectivityService.AssertOnlineWithDialog())
                    return;

                // Only OK goes on; cancelling leaves the offer and Result untouched.
                var result = await this.DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Offer_ConfirmDeleteTitle,
                    Resources_Strings.Offer_ConfirmDeleteMessage,
                    null,
                    null,
                    Resources_Strings.Generic_Delete,
                    Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("delete.png"));

                if (result == OKCancelEnum.OK)
                {
                    ResultDto deleteResult = await OrganisationDataService.DeleteOfferOnlineAsync(this.OfferId.Value);
                    // On failure a snack bar shows the reason and the page stays open.
                    if (!deleteResult.Succeeded)
                    {
                        this.DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete + " : " + deleteResult.Message);
                        return;
                    }
                    // Result is set to Deleted before the page is popped.
                    Result = ContentActionExEnum.Deleted;
                    await NavigationService.PopAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public ICommand ArchiveUnarchiveCommand => new AsyncRelayCommand(async () =>
        {
            this.IsBusy = true;
            try
            {
                if (this.OfferId == null)
                    return;

                if (!await ConnectivityService.AssertOnlineWithDialog())
                    return;

                // The dialog depends on the current flag: an enabled offer gets the archive
                // confirmation, a disabled one the unarchive confirmation.
                OKCancelEnum result = this.IsEnabled ? await this.DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Offer_ConfirmDisableTitle,
                    Resources_Strings.Offer_ConfirmDisableMessage,
                    null,
                    null,
                    Resources_Strings.Generic_Archive,
                    Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("archive.png"),
                    ButtonStyleEnum.Normal) :
                    await this.DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Offer_ConfirmEnableTitle,
                    Resources_Strings.Offer_ConfirmEnableMessage,
                    null,
                    null,
                    Resources_Strings.Generic_Unachive,
                    Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("archive_undo.png"),
                    ButtonStyleEnum.Normal);

                if (result == OKCancelEnum.OK)
                {
                    // Sends the negated flag; for example IsEnabled true sends false, archiving
                    // the offer.
                    ResultDto updateArchiveResult = await OrganisationDataService.UpdateOfferIsEnabledOnlineAsync(this.OfferId.Value, !IsEnabled);
                    if (!updateArchiveResult.Succeeded)
                    {
                        this.DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled + " : " + updateArchiveResult.Message);
                        return;
                    }
                    // The local flag flips only after the server accepts it, and the page stays
                    // open; Result Updated makes the list reload when this page eventually closes.
                    Result = ContentActionExEnum.Updated;
                    IsEnabled = !IsEnabled;
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public OfferViewModel()
        {
            // Validation builds an OfferDto from the current name text each time, so the
            // DataAnnotations on OfferDto.Name are checked against the latest edit.
            Func<ValidationContext> offerNameValidationContextDelegate = () =>
            {
                OfferDto offerDto = new ()
                {
                    Name = this.name.Value,
                };
                var validationContext = new ValidationContext(offerDto) { MemberName = "Name", DisplayName = Resources_Strings.Offer_Name };
                return validationContext;
            };
            this.Name.Validations.Add(new DataAnnotationValidationRule<string>(offerNameValidationContextDelegate));
        }

        /// <summary>
        /// Checks run in order and the first failure sets the message. Example: with a validity
        /// limit on and no duration, the duration message is returned even if the name is empty.
        /// </summary>
        public bool ValidateAll(out string? message)
        {
            if (HasValidityLimit && SelectedDuration == null)

            {
                message = Resources_Strings.Offer_DurationRequiredErrorMessage;
                return false;
            }

            // Because || and All short-circuit, rows are not validated once the name fails, and
            // row validation stops at the first row that fails.
            if (!Name.Validate()
                || !this.OfferActivityViewModels.Where(offerActivityViewModel => !offerActivityViewModel.IsDeleted).All(offerActivityViewModel => offerActivityViewModel.ValidateAll()))
            {
                message = Resources_Strings.Error_FieldsMissingOrInvalid;
                return false;
            }

            // An offer whose rows are all deleted, or that has none, is rejected.
            if(!this.OfferActivityViewModels.Any(vm => !vm.IsDeleted))
            {
                message = Resources_Strings.Offer_ActivityNoneErrorMessage;
                return false;
            }

            message = null;
            return true;
        }
        public async Task InitializeAsync(Guid? offerId)
        {
            this.IsBusy = true;
            try
            {
                this.OfferId = offerId;
                this.IsInsert = offerId == null;

                // Durations load in both modes before any code below searches AllDurations.
                var entities = await this.ReferenceDataService.GetAllDurationsAsync();
                AllDurations = new(entities.Select(entity => DurationViewModel.ConvertFrom(entity)));

                if(offerId != null)
                {
                    OfferEntity? offer = await this.OrganisationDataService.FindOfferAsync(offerId.Value);

                    // The thrown exception goes to the catch below, leaving the fields set so far
                    // in place.
                    if (offer == null)
                        throw new ApplicationDataException($"No offer found with id = '{offerId.Value:D}'");

                    Name.Value = offer.Name;
                    HasValidityLimit = offer.DurationId != null;
                    // With no stored duration the zero-year, three-month entry is preselected so
                    // turning the limit on has a default; FirstOrDefault gives null if no such
                    // entry exists.
                    SelectedDuration = offer.DurationId == null ? AllDurations.FirstOrDefault(duration => (duration.YearCount == 0 && duration.MonthCount == 3)) : AllDurations.FirstOrDefault(duration => duration.Id == offer.DurationId.Value);
                    ShowActions = true;
                    IsEnabled = offer.IsEnabled;

                    // Only non-deleted, enabled rows of this offer are loaded.
                    List<OfferActivityEntity> offerActivityList = await OrganisationDataService.GetAllOfferActivityAsync(new()
                    {
                        IncludeDeleted = false,
                        IncludeDisabled = false,
                        OfferId = offerId.Value
                    });
                    List<OfferActivityViewModel> offerActivitiesViewModel = new();
                    foreach(OfferActivityEntity offerActivity in offerActivityList)
                    {
                        // Each activity name is looked up with its own awaited call, one row at a
                        // time.
                        OfferActivityViewModel offerActivityVm = new()
                        {
                            HasLimitedUnits = offerActivity.UnitCount != null,
                            Id = offerActivity.Id,
                            IsDeleted = false, 
                            ActivityName = (await this.OrganisationDataService.FindActivityAsync(offerActivity.ActivityId)).Name,
                            ActivityId = offerActivity.ActivityId,
                            UnitCount =
                            {
                                Value = offerActivity.UnitCount == null ? string.Empty : offerActivity.UnitCount.ToString()!
                            }
                        };
                        offerActivitiesViewModel.Add(offerActivityVm);
                    }
                    // Rows are shown sorted by activity name.
                    OfferActivityViewModels = new(offerActivitiesViewModel.OrderBy(o => o.ActivityName));
                }
                else
                {
                    // A new offer starts with no rows, the three-month duration, enabled, and with
                    // the archive and delete actions hidden.
                    OfferActivityViewModels = new();
                    SelectedDuration = AllDurations.FirstOrDefault(duration => (duration.YearCount == 0 && duration.MonthCount == 3));
                    ShowActions = false;
                    IsEnabled = true;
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

        }
    }
}
