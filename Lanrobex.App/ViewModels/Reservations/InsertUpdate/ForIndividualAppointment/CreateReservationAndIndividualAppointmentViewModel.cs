/*
 * Drives a three-step wizard that creates an individual appointment together with a client
 * reservation. InitializeAsync stores the start date and loads the client selector. Step 1 picks a
 * client, step 2 collects the reservation content, and step 3 edits the appointment's date, name,
 * color and location through CreateReservationAppointmentsViewModel. Each forward move validates
 * the current step and prepares the next child view model, passing on first the client id and then
 * the start date and content changes. On step 3 the save waits until the user accepts any
 * warnings, and Result holds OK with the new appointment id only after a successful create.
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
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment;

public class CreateReservationAndIndividualAppointmentViewModel : ViewModelBase
{
    public const int Step1 = 1;
    public const int Step2 = 2;
    public const int Step3 = 3;

    /// <summary>
    /// Kept from InitializeAsync and handed to the appointments step when the wizard leaves step 2,
    /// where it seeds the date and times.
    /// </summary>
    private DateTime startDate;

    public int CurrentStep
    {
        get => currentStep;
        set => SetProperty(ref currentStep, value);
    }

    private int currentStep = Step1;

    public SelectClientViewModel SelectClientViewModel
    {
        get => selectClientViewModel;
        set => SetProperty(ref selectClientViewModel, value);
    }

    private SelectClientViewModel selectClientViewModel;

    public CreateReservationContentViewModel ReservationContentViewModel
    {
        get => reservationContentViewModel;
        set => SetProperty(ref reservationContentViewModel, value);
    }

    private CreateReservationContentViewModel reservationContentViewModel;

    public CreateReservationAppointmentsViewModel ReservationAppointmentsViewModel
    {
        get => reservationAppointmentsViewModel; 
        set => SetProperty(ref reservationAppointmentsViewModel, value);
    }

    private CreateReservationAppointmentsViewModel reservationAppointmentsViewModel;

    public string SelectedClientFullName => StringToHighlightFormattedStringConverter.ClearHighlight(SelectClientViewModel?.SelectedClient?.FullName);

    /// <summary>
    /// Starts as Cancel with no id; only a successful save on step 3 changes it, so every other
    /// exit reports Cancel.
    /// </summary>
    public CreateIndividualAppointmentResult Result = new CreateIndividualAppointmentResult(OKCancelEnum.Cancel, null);

    public CreateReservationAndIndividualAppointmentViewModel()
    {
        SelectClientViewModel = new();
        ReservationContentViewModel = new();
        ReservationAppointmentsViewModel = new();
    }

    #region Commands

    /// <summary>
    /// On step 1 it asks whether to discard the form and pops the page only on OK. From step 3 it
    /// returns to step 2 and keeps the client and content; from step 2 it also clears the chosen
    /// client.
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
                            Resources_Strings.CreateReservationAndIndividualAppointment_Discard_Title,
                            Resources_Strings.CreateReservationAndIndividualAppointment_Discard_Message,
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
    /// Each read builds a new command. The current step is validated first; on failure the message
    /// appears in a snackbar, nothing advances, and the finally block clears IsBusy.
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

                    // These checks all read the unchanged CurrentStep, so at most one of them
                    // matches. Steps 1 and 2 prepare the next view model and fall through to
                    // CurrentStep++; for example, 2 becomes 3 once the appointments view model is
                    // filled.
                    if (CurrentStep == Step1)
                    {
                        if (!SelectClientViewModel.SelectedClientId.HasValue) throw new UnexpectedResultException("Selected client id should not be null");
                        await ReservationContentViewModel.InitializeAsync(SelectClientViewModel.SelectedClientId.Value);
                        OnPropertyChanged(nameof(SelectedClientFullName));
                    }
                    if (CurrentStep == Step2)
                    {
                        // The content changes are read now, so edits made after going back to step
                        // 2 are picked up on the next pass.
                        await ReservationAppointmentsViewModel.InitializeAsync(startDate, ReservationContentViewModel.GetReservationContentChanges());
                    }
                    if (CurrentStep == Step3)
                    {
                        // Declining a date or location warning returns without saving and leaves
                        // the user on step 3.
                        var warningConfirmed = await ReservationAppointmentsViewModel.AskToConfirmWarningAsync();
                        if (!warningConfirmed) return;
                        var saveResult = await SaveAllAsync();
                        if (saveResult.Succeeded)
                        {
                            //We dispose the form
                            Result.OkCancel = OKCancelEnum.OK;
                            // SaveAllAsync takes this id from the request, not from the service
                            // response.
                            Result.RegularAppointmentId = saveResult.Data;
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
    /// After a 200 ms delay, a non-null selected client moves the wizard forward through
    /// GoToNextCommand; a null item does nothing.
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
    /// Step 3 validation covers only the appointment's date and its name and color; any step
    /// outside 1 to 3 passes.
    /// </summary>
    private ResultDto ValidateCurrentStep()
    {
        return CurrentStep switch
        {
            Step1 => SelectClientViewModel.ValidateClientSelected(),
            Step2 => ReservationContentViewModel.ValidateAll(),
            Step3 => ReservationAppointmentsViewModel.ValidateAll(),
            _ => ResultDto.Success()
        };
    }

    /// <summary>
    /// Initializes the viewModel
    /// </summary>
    public async Task InitializeAsync(DateTime startDate)
    {
        IsBusy = true;

        try
        {
            this.startDate = startDate;
            
            // The client selector is loaded only once, and the finally block marks the view model
            // initialized and not busy even if that load throws.
            if (!SelectClientViewModel.IsInitialized)
            {
                await SelectClientViewModel.InitializeAsync();
            }
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Builds the create request from the appointments view model and sends it. A failed call
    /// becomes a failed Guid result that carries the service message. On success it returns the id
    /// of the regular appointment that is already set on the request, so that id is known before
    /// the call is made.
    /// </summary>
    private async Task<ResultDto<Guid>> SaveAllAsync()
    {
        var request = await ReservationAppointmentsViewModel.GetCreateIndividualAppointmentRequestAsync();
        var createResult = await ReservationService.CreateIndividualAppointmentOnlineAsync(request);
        if (!createResult.Succeeded)
        {
            return ResultDto<Guid>.Fail(createResult.Message!);
        }
        else
        {
            return ResultDto<Guid>.Success(request.RegularAppointmentRequest.RegularAppointment!.Id);
        }
    }
    #endregion
}
