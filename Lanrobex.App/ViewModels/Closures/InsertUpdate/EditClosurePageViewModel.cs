/*
 * Runs a three-step wizard that inserts or edits a closure. Step 1 edits the closure and its date
 * range, step 2 chooses the reservations to cancel, and step 3 shows a summary. The next and
 * previous commands move CurrentStep by one. Before leaving a step, the next command validates it,
 * then initializes the following step with data from the earlier ones. On step 3 it saves through
 * the organisation data service instead, and on success it sets Result and ClosureIdResult before
 * popping the page.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Resources_Strings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.App.ViewModels.Closures.InsertUpdate;

public class EditClosurePageViewModel : ViewModelBase
{
    #region Variables

    /// <summary>
    /// Stays null unless the save on step 3 succeeds, and then holds the saved closure's Id.
    /// </summary>
    public Guid? ClosureIdResult;
    private Guid? closureId;
    public Guid? ClosureId
    {
        get => closureId;
        set
        {
            SetProperty(ref closureId, value);
            // IsInsert is derived from ClosureId, so it needs its own change notification, or
            // bindings to it would not refresh.
            OnPropertyChanged(nameof(IsInsert));
        }
    }
    public bool IsInsert => !ClosureId.HasValue;

    /// <summary>
    /// Stays Cancel unless saving succeeds, so discarding on step 1 leaves it Cancel.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    public int currentStep = 1;
    public int CurrentStep
    {
        get => currentStep;
        set { SetProperty(ref currentStep, value); }
    }

    public EditClosureStepViewModel EditClosureStepViewModel { get; set; }
    public CancelReservationsStepViewModel CancelReservationsStepViewModel { get; set; }
    public SummaryStepViewModel SummaryStepViewModel { get; set; }

    #endregion

    #region Constructors & finalizers

    public EditClosurePageViewModel()
    {
        EditClosureStepViewModel = new EditClosureStepViewModel();
        CancelReservationsStepViewModel = new CancelReservationsStepViewModel();
        SummaryStepViewModel = new SummaryStepViewModel();
    }

    #endregion

    #region Commands

    /// <summary>
    /// Each read of this property builds a new command instance.
    /// </summary>
    public ICommand GoToPreviousCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Going back from step 1 leaves the page, so the user must confirm discarding
                    // first. Any other answer keeps the page open.
                    if (CurrentStep == 1)
                    {
                        OKCancelEnum result = await DialogService.ShowModalOkCancelAsync
                        (
                            Resources_Strings.ClosureList_Discard_Title,
                            Resources_Strings.ClosureList_Discard_Message,
                            null,
                            null,
                            Resources_Strings.Generic_Interrupt,
                            Resources_Strings.Generic_Resume
                        );
                        if (result == OKCancelEnum.OK)
                        {
                            await NavigationService.PopAsync(true);
                        }
                    }
                    else
                    {
                        --CurrentStep;
                    }
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    public ICommand GoToNextCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    // On a validation failure the message appears in a snackbar and CurrentStep
                    // stays unchanged.
                    if (!ValidateCurrentStep(out string errorMessage))
                    {
                        DialogService.ShowSnackBar(errorMessage);
                        return;
                    }

                    // Step 3 is the last step, so here the command saves instead of advancing.
                    if (CurrentStep == 3)
                    {
                        var result = await SaveAllAsync();
                        if (!result.Succeeded)
                        {
                            await DialogService.ShowModalOkAsync
                            (
                                Resources_Strings.EditClosure_Error_SaveClosureFailed,
                                result.Message,
                                null,
                                null,
                                ResourceHelper.GetImageSource("fogg_fatal_error_3.png")
                            );
                            return;
                        }
                        Result = OKCancelEnum.OK;
                        ClosureIdResult = result.Data;
                        await NavigationService.PopAsync(true);
                        return;
                    }

                    if (CurrentStep == 1)
                    {
                        // Step 1 has just passed validation. If DateTimeRange were still null,
                        // .Value would throw, the exception service would handle it, and the step
                        // would not advance.
                        await CancelReservationsStepViewModel.InitializeAsync(EditClosureStepViewModel.DateTimeRange!.Value);
                    }
                    else if (CurrentStep == 2)
                    {
                        await SummaryStepViewModel.InitializeAsync(EditClosureStepViewModel.DateTimeRange!.Value, CancelReservationsStepViewModel.GetReservationCountToCancel(), IsInsert);
                    }

                    // CurrentStep only advances after the next step has initialized. For example,
                    // from step 2 the summary is loaded first, then CurrentStep becomes 3.
                    ++CurrentStep;
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });
        }
    }

    /// <summary>
    /// Each step validates itself. Any value outside 1 to 3 counts as valid and gives a null
    /// message.
    /// </summary>
    private bool ValidateCurrentStep(out string errorMessage)
    {
        switch (CurrentStep)
        {
            case 1:
                return EditClosureStepViewModel.ValidateAll(out errorMessage);
            case 2:
                return CancelReservationsStepViewModel.ValidateAll(out errorMessage);
            case 3:
                return SummaryStepViewModel.ValidateAll(out errorMessage);
            default:
                errorMessage = null;
                return true;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// ClosureId decides insert (null) or update. IsInitialized is set in finally, so it becomes
    /// true even if loading throws.
    /// </summary>
    public async Task InitializeAsync(Guid? closureId)
    {
        IsBusy = true;
        try
        {
            ClosureId = closureId;
            await EditClosureStepViewModel.InitializeAsync(closureId);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Builds the closure entity from step 1 and the appointment ids from step 2, then sends both
    /// in one service call. On success it returns the entity's own Id rather than an Id from the
    /// service. On failure it returns the service message, which the next command shows in a modal
    /// dialog.
    /// </summary>
    private async Task<ResultDto<Guid>> SaveAllAsync()
    {
        IsBusy = true;
        try
        {
            ClosureEntity closureEntity = await EditClosureStepViewModel.GetClosureAsync();
            List<Guid> appointmentIdsToCancel = await CancelReservationsStepViewModel.GetRegularAppointmentIdsToCancelAsync();

            ResultDto result = await OrganisationDataService.InsertOrUpdateClosureOnlineAsync(closureEntity, appointmentIdsToCancel);
            if (result.Succeeded)
            {
                return ResultDto<Guid>.Success(closureEntity.Id);
            }
            return ResultDto<Guid>.Fail(result.Message);
        }
        finally
        {
            // IsBusy is cleared even when building the entity or calling the service throws. The
            // exception still reaches the next command's handler.
            IsBusy = false;
        }
    }
    #endregion
}
