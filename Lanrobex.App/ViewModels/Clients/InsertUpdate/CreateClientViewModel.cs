/*
 * Drives a four-step client creation wizard: step 1 edits the client, step 2 the dog, step 3 the
 * memberships through the shopping list, and step 4 shows a summary before saving. The next and
 * previous commands move CurrentStep, and moving forward first validates the step being left. The
 * summary is rebuilt each time step 3 is passed. Saving happens only from step 4: it writes the
 * client, the optional dog and the memberships in one ClientService call, then closes the page
 * with Result and ClientIdResult set. DogCreationSkipped is the shared flag that decides whether
 * the dog form goes into the summary and the save.
 */
using Lanrobex.Application.Resources;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.InsertUpdate;

public class CreateClientViewModel : ViewModelBase
{
    #region Members

    /// <summary>
    /// Null until a save succeeds, after which it holds the new client's id.
    /// </summary>
    public Guid? ClientIdResult = null;

    #endregion

    #region Bindings

    /// <summary>
    /// Stays Cancel on discard or on any failure, and becomes OK only after the save from step 4
    /// completes.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    #region Step

    public int currentStep = 1;

    /// <summary>
    /// Becomes true only through SkipStep2Command. It is reset when the user goes back from step 2
    /// or validly leaves it, so an abandoned skip does not linger.
    /// </summary>
    private bool dogCreationSkipped = false;
    public bool DogCreationSkipped
    {
        get => dogCreationSkipped;
        set => SetProperty(ref dogCreationSkipped, value);
    }

    public int CurrentStep
    {
        get => currentStep;
        set => SetProperty(ref currentStep, value);
    }

    #endregion

    #region ChildViewModels

    public EditClientViewModel EditClientViewModel { get; set; }
    public EditDogViewModel EditDogViewModel { get; set; }
    public ShoppingListViewModel ShoppingListViewModel { get; set; }
    public CreateClientSummaryViewModel SummaryViewModel { get; set; }

    #endregion

    #region Commands

    /// <summary>
    /// Jumps straight to step 3 without validating the dog form, and marks the dog as skipped so
    /// neither the summary nor the save uses it.
    /// </summary>
    public ICommand SkipStep2Command
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                DogCreationSkipped = true;
                CurrentStep = 3;
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand GoToPreviousCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Step 1 has no earlier step, so the user is asked to confirm discarding, and
                // choosing the resume option leaves the wizard where it is.
                if (CurrentStep == 1)
                {
                    var messageBoxResult = await DialogService.ShowModalOkCancelAsync(
                        title: Resources_Strings.CreateClient_Discard_Title,
                        message: Resources_Strings.CreateClient_Discard_Message,
                        cancelText: Resources_Strings.Generic_Resume,
                        okText: Resources_Strings.Generic_Interrupt);

                    if (messageBoxResult == OKCancelEnum.OK)
                    {
                        await NavigationService.PopAsync();
                        return;
                    }
                }
                else
                {
                    // Going back from step 2 to step 1 clears the skip flag, but going back from
                    // step 3 keeps it. For example, skipping and then going back lands on step 2
                    // still marked as skipped, until the user moves on from there.
                    if (CurrentStep == 2)
                        DogCreationSkipped = false;

                    CurrentStep--;
                }

            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand GoToNextCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The step being left is validated first. A failure shows its message in a
                // snackbar and keeps the current step.
                ResultDto resultDto = ValidateCurrentStep();

                if (!resultDto.Succeeded)
                {
                    DialogService.ShowSnackBar(resultDto.Message!);
                    return;
                }

                if (CurrentStep == 4)
                {
                    Guid clientId = await SaveAllAsync();
                    Result = OKCancelEnum.OK;
                    ClientIdResult = clientId;
                    await NavigationService.PopAsync();
                    return;
                }
                else
                {
                    // Validly passing step 2 means a dog was entered, so any earlier skip is
                    // undone. Passing step 3 rebuilds the summary, with null as the dog when it
                    // was skipped, so step 4 shows the current form values.
                    if (CurrentStep == 2)
                        DogCreationSkipped = false;
                    else if (CurrentStep == 3)
                        await SummaryViewModel.InitializeAsync(EditClientViewModel, DogCreationSkipped ? null : EditDogViewModel, ShoppingListViewModel);

                    CurrentStep++;
                }

            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    /// <summary>
    /// Step 4 has nothing to validate, and any other step number also succeeds.
    /// </summary>
    private ResultDto ValidateCurrentStep()
    {
        switch (CurrentStep)
        {
            case 1:
                return EditClientViewModel.ValidateAll();

            case 2:
                return EditDogViewModel.ValidateAll();

            case 3:
                return ShoppingListViewModel.ValidateAll();

            case 4:
            default:
                return ResultDto.Success();
        }
    }

    #endregion

    #endregion

    #region Methods

    public CreateClientViewModel()
    {
        EditClientViewModel = new();
        EditDogViewModel = new();
        ShoppingListViewModel = new();
        SummaryViewModel = new();
    }

    /// <summary>
    /// The three forms are initialized in order. IsInitialized is set in finally, so it becomes
    /// true even if one form throws, which leaves the later forms uninitialized.
    /// </summary>
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            await EditClientViewModel.InitializeAsync();
            await EditDogViewModel.InitializeAsync();
            await ShoppingListViewModel.InitializeAsync();
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// The client change is built first because the dog and membership changes are keyed by its
    /// client id. All three go to one save call. The ClientCreatedWithNewDog message is sent only
    /// after that save returns and only when a dog was included.
    /// </summary>
    private async Task<Guid> SaveAllAsync()
    {
        Services.Client.ClientChange clientChange = await EditClientViewModel.GetClientChangeAsync();
        Services.Dog.DogChange? dogChange = DogCreationSkipped ? null : await EditDogViewModel.GetDogChangeAsync(clientChange.Client.Id);
        Services.Membership.MembershipChange membershipChange = await ShoppingListViewModel.GetAllMembershipChangeAsync(clientChange.Client.Id);

        await ClientService.SaveAsync(clientChange, dogChange, membershipChange);

        if(!DogCreationSkipped)
            WeakReferenceMessenger.Default.Send(new ClientCreatedWithNewDog());

        return clientChange.Client.Id;
    }

    #endregion
}
