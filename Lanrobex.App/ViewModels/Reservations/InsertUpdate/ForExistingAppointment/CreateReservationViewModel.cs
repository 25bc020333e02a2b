/*
 * Drives a two-step wizard that books a client onto an existing appointment. InitializeAsync must
 * run first, because it stores the appointment info and loads the client selector. Step 1 picks a
 * client, through GoToNextCommand or automatically through SelectedClientChangedCommand, and
 * leaving it prepares the content view model with that client and the appointment. Step 2
 * validates the reservation content, and SaveAllAsync then sends a create request built from both.
 * Result stays Cancel unless the save succeeds, in which case it is switched to OK with the saved
 * reservation just before the page is popped.
 */
using System.Windows.Input;
using Lanrobex.App.Converters;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;

public class CreateReservationViewModel : ViewModelBase
{
    /// <summary>
    /// Set by InitializeAsync and read when entering step 2 and when building the save request, so
    /// it must be assigned before either happens.
    /// </summary>
    public Services.ReservationService.AppointmentInfo AppointmentInfo { get; private set; }

    /// <summary>
    /// Holds 1 for client selection and 2 for reservation content; the commands move it by one at a
    /// time.
    /// </summary>
    public int CurrentStep
    {
        get => currentStep;
        set => SetProperty(ref currentStep, value);
    }

    public static int Step1 = 1;
    public static int Step2 = 2;

    public int currentStep = Step1;

    public SelectClientViewModel SelectClientViewModel
    {
        get => selectClientViewModel;
        set => SetProperty(ref selectClientViewModel, value);
    }

    public SelectClientViewModel selectClientViewModel;

    public CreateReservationContentViewModel ReservationContentViewModel
    {
        get => reservationContentViewModel;
        set => SetProperty(ref reservationContentViewModel, value);
    }

    public CreateReservationContentViewModel reservationContentViewModel;

    /// <summary>
    /// The value is computed, so the view rereads it only after the explicit OnPropertyChanged in
    /// GoToNextCommand; with no client, the null-conditional chain passes null to ClearHighlight.
    /// </summary>
    public string SelectedClientFullName => StringToHighlightFormattedStringConverter.ClearHighlight(SelectClientViewModel?.SelectedClient?.FullName);

    /// <summary>
    /// Only a successful save changes this, so discarding the form or backing out reports Cancel to
    /// the caller.
    /// </summary>
    public CreateReservationResult Result = new (OKCancelEnum.Cancel);

    public CreateReservationViewModel()
    {
        SelectClientViewModel = new();
        ReservationContentViewModel = new();
    }

    #region Commands

    /// <summary>
    /// Each read builds a new command. On step 1 it asks whether to discard the form and pops the
    /// page only on OK; a Resume answer leaves everything as it is.
    /// </summary>
    public ICommand GoToPreviousCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    if (CurrentStep == Step1)
                    {
                        var answer = await DialogService.ShowModalOkCancelAsync(
                            Resources_Strings.CreateReservation_Discard_Title,
                            Resources_Strings.CreateReservation_Discard_Message,
                            okText: Resources_Strings.Generic_Interrupt,
                            cancelText: Resources_Strings.Generic_Resume);
                        if (answer == OKCancelEnum.OK)
                        {
                            //We dispose the form
                            await NavigationService.PopAsync();
                            return;
                        }
                    }
                    else
                    {
                        // Going back from step 2 clears the chosen client, so step 1 starts again
                        // with no selection.
                        if (CurrentStep == Step2)
                        {
                            SelectClientViewModel.SelectedClient = null;
                        }

                        CurrentStep--;
                    }
                }
                catch (Exception e)
                {
                    await ExceptionService.HandleExceptionAsync(e);
                }

            });
        }
    }

    /// <summary>
    /// Each read builds a new command. The current step is validated first; a failure shows its
    /// message in a snackbar and nothing advances, and the finally block resets IsBusy.
    /// </summary>
    public ICommand GoToNextCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    IsBusy = true;
                    var validationResult = ValidateCurrentStep();
                    if (!validationResult.Succeeded)
                    {
                        DialogService.ShowSnackBar(validationResult.Message!);
                        return;
                    }

                    // These checks read CurrentStep before the increment at the end, so step 1
                    // prepares step 2 and then falls through to CurrentStep++ (1 becomes 2)
                    // without reaching the save branch.
                    if (CurrentStep == Step1)
                    {
                        if (!SelectClientViewModel.SelectedClientId.HasValue) throw new UnexpectedResultException("Selected client id should not be null");
                        await ReservationContentViewModel.InitializeAsync(clientId: SelectClientViewModel.SelectedClientId.Value, appointmentInfo: AppointmentInfo);
                        // SelectedClientFullName is computed, so the view is told to reread it now
                        // that the client is fixed.
                        OnPropertyChanged(nameof(SelectedClientFullName));
                    }

                    // Step 2 always returns before the increment: success records OK and the saved
                    // reservation and then pops the page; failure shows the service message in a
                    // modal and keeps the form open.
                    if (CurrentStep == Step2)
                    {
                        var saveResult = await SaveAllAsync();
                        if (saveResult.Succeeded)
                        {
                            //We dispose the form
                            Result.OkCancel = OKCancelEnum.OK;
                            Result.Response = saveResult.Data;
                            await NavigationService.PopAsync();
                            return;
                        }

                        await DialogService.ShowModalOkAsync(
                            Resources_Strings.CreateReservation_SaveFailed,
                            saveResult.Message,
                            imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                        return;
                    }

                    CurrentStep++;
                }
                catch (Exception e)
                {
                    await ExceptionService.HandleExceptionAsync(e);
                }
                finally
                {
                    IsBusy = false;
                }

            });
        }
    }

    /// <summary>
    /// Runs when the client selection changes: after a 200 ms delay, a non-null client advances the
    /// wizard through GoToNextCommand, while a null item does nothing.
    /// </summary>
    public ICommand SelectedClientChangedCommand
    {
        get
        {
            return new AsyncRelayCommand<ClientItemViewModel?>(async (clientItemViewModel) =>
            {
                try
                {
                    await Task.Delay(200);
                    if (clientItemViewModel != null)
                    {
                        CommandHelper.Execute(GoToNextCommand);
                    }
                }
                catch (Exception e)
                {
                    await ExceptionService.HandleExceptionAsync(e);
                }
            });
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// The literals 1 and 2 match Step1 and Step2; any other step value passes validation.
    /// </summary>
    private ResultDto ValidateCurrentStep()
    {
        return CurrentStep switch
        {
            1 => SelectClientViewModel.ValidateClientSelected(),
            2 => ReservationContentViewModel.ValidateAll(),
            _ => ResultDto.Success()
        };
    }

    /// <summary>
    /// Initializes the viewModel
    /// </summary>
    public async Task InitializeAsync(Services.ReservationService.AppointmentInfo appointmentInfo)
    {
        if (appointmentInfo == null) throw new ArgumentNullException(nameof(appointmentInfo));
        
        IsBusy = true;

        try
        {
            AppointmentInfo = appointmentInfo;
            
            // The client selector is loaded only once, so calling this method again keeps its
            // existing data.
            if (!SelectClientViewModel.IsInitialized)
            {
                await SelectClientViewModel.InitializeAsync();
            }
        }
        finally
        {
            // This runs even if loading the selector throws, so the view model is still marked
            // initialized and not busy.
            IsBusy = false;
            IsInitialized = true;
        }
    }

    private async Task<ResultDto<ReservationDto>> SaveAllAsync()
    {
        // The content changes are read at save time, so edits made on step 2 are included; the
        // service result is returned unchanged.
        var reservationContentChange = ReservationContentViewModel.GetReservationContentChanges();
        var request = new CreateClientReservationRequest(
            appointmentInfo: AppointmentInfo.ConvertToDto(),
            clientId: reservationContentChange.ClientId,
            dogId: reservationContentChange.DogId,
            membershipActivityId: reservationContentChange.MembershipActivityId,
            costInUnit: reservationContentChange.CostInUnit, 
            price: reservationContentChange.Price, 
            reservationChannel: reservationContentChange.ReservationChannel);
        
        return await ReservationService.CreateClientReservationOnlineAsync( request);
    }
    #endregion

}
