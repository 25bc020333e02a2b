/*
 * Drives a five-step wizard that creates a dog, either for an existing client or together with a
 * new client, and saves everything when the user confirms the last step. The constructor builds
 * one child view model per step. The Next and Back commands move CurrentStep, validating the step
 * being left and initializing the step being entered. Step 2 uses SelectClientViewModel or
 * EditClientViewModel depending on ExistsClientViewModel.ClientExists, step 3 the dog editor, step
 * 4 the shopping list and step 5 the summary. InitializeAsync loads the shopping list up front,
 * and Result and DogIdResult are left for the caller to read after the page pops.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Membership;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base;
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Memberships.List;

namespace Lanrobex.App.ViewModels.Dogs.InsertUpdate;

public class CreateDogViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Wizard position from 1 to 5; both navigation commands branch on its value before changing
    /// it.
    /// </summary>
    public int CurrentStep
    {
        get => currentStep;
        set => SetProperty(ref currentStep, value);
    }

    public ExistsClientViewModel ExistsClientViewModel { get; set; }
    public EditClientViewModel EditClientViewModel { get; set; }
    public SelectClientViewModel SelectClientViewModel { get; set; }
    public EditDogViewModel EditDogViewModel { get; set; }
    public ShoppingListViewModel ShoppingListViewModel { get; set; }
    public CreateClientSummaryViewModel SummaryViewModel { get; set; }

    /// <summary>
    /// Title for the dog step. With an existing client it uses the selected client's name after
    /// stripping highlight formatting; otherwise it composes the name from the new client's last
    /// and first name fields. Being computed, it is refreshed only by the explicit
    /// OnPropertyChanged raised when moving from step 2 to 3.
    /// </summary>
    public string SelectedClientFullName => String.Format(Resources_Strings.CreateDog_Step3_Title,
        ExistsClientViewModel.ClientExists
        ? StringToHighlightFormattedStringConverter.ClearHighlight(SelectClientViewModel?.SelectedClient?.FullName)
        : DisplayHelper.GetFullName(
            EditClientViewModel?.LastName.Value,
            EditClientViewModel?.FirstName.Value));

    #endregion

    #region Public Fields
    /// <summary>
    /// Stays Cancel unless the final save succeeds, so a caller reading it after the page pops can
    /// tell a completed creation from an exit or a failed save.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    // will be set after save to be able to navigate to it after closing create page
    public Guid? DogIdResult;
    #endregion

    #region Fields

    /// <summary>
    /// Backing field for CurrentStep; writing it directly bypasses SetProperty, so no change
    /// notification is raised.
    /// </summary>
    public int currentStep = 1;

    #endregion

    #region Constructors
    public CreateDogViewModel()
    {
        // Init ViewModels
        ExistsClientViewModel = new ExistsClientViewModel();
        EditClientViewModel = new EditClientViewModel();
        SelectClientViewModel = new SelectClientViewModel();
        EditDogViewModel = new EditDogViewModel();
        ShoppingListViewModel = new ShoppingListViewModel();
        SummaryViewModel = new CreateClientSummaryViewModel();

        // Listen to existing client selected
        WeakReferenceMessenger.Default.Register<OnExistsClientSelected, MessageToken>(this, ExistsClientViewModel.MessageToken, (_, m) =>
        {
            // Picking existing-or-new moves straight on, running the same validation and step-2
            // initialization as a Next press.
            GoToNextCommand.Execute(null);
        });
    }

    #endregion

    #region Commands

    /// <summary>
    /// Command to handle Back navigation (between steps or exiting)
    /// </summary>
    public ICommand GoToPreviousCommand => new AsyncRelayCommand(async () => 
    {
        try
        {
            // If at first step and user wants to exit
            if (CurrentStep == 1)
            {
                var result = await DialogService.ShowModalOkCancelAsync(
                    title: Resources_Strings.CreateDog_Discard_Title,
                    message: Resources_Strings.CreateDog_Discard_Message,
                    okText: Resources_Strings.Generic_Interrupt,
                    cancelText: Resources_Strings.Generic_Resume);

                if (result == OKCancelEnum.OK)
                {
                    // Result is still Cancel here, so the caller sees the wizard as abandoned.
                    await NavigationService.PopAsync();
                    return;
                }
            }
            else
            {
                // Reset selected client when going back from step 3 (EditDogViewModel)
                // Note: Step 2 is now SelectClientViewModel, Step 3 is EditDogViewModel
                // Going back to step 2 (SelectClientViewModel) - clear selection
                if (CurrentStep == 3)
                {
                    // With the selection cleared, step 2 shows no client chosen, and its
                    // validation runs again before the user can move forward.
                    SelectClientViewModel.SelectedClient = null;
                }
                
                CurrentStep--;
            }
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Command to handle Next navigation 
    /// </summary>
    public ICommand GoToNextCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Only the step being left is validated; a failure shows its message in a snackbar and
            // keeps the user on the same step.
            var validation = ValidateCurrentStep();
            if (!validation.Succeeded)
            {
                DialogService.ShowSnackBar(validation.Message);
                return;
            }

            // Initialize next step's view model
            if (CurrentStep == 1)
            {
                // Step 2 view models are initialized only the first time each is needed; later
                // passes through step 1 reuse them as they are.
                if (ExistsClientViewModel.ClientExists && !SelectClientViewModel.IsInitialized)
                {
                    // Initialize SelectClientViewModel
                    if (!SelectClientViewModel.IsInitialized)
                    {
                        await SelectClientViewModel.InitializeAsync();
                    }
                }
                else if (!ExistsClientViewModel.ClientExists && !EditClientViewModel.IsInitialized)
                {
                    //Initialize EditClientViewModel
                    await EditClientViewModel.InitializeAsync();
                }
            }
            
            // Unlike the guarded initializations of step 1, the dog editor is initialized again on
            // every move from step 2 to 3. The title refresh follows because
            // SelectedClientFullName depends on step 2's data.
            if (CurrentStep == 2)
            {
                //Initialize EditDogViewModel
                await EditDogViewModel.InitializeAsync();
                OnPropertyChanged(nameof(SelectedClientFullName));
            }

            // The summary is rebuilt on each move from step 4 to 5, so it reflects edits made
            // after stepping back; an existing client is passed by id, a new one by its editor
            // view model.
            if (CurrentStep == 4)
            {
                // Initialize SummaryViewModel only when we reach step 5 (summary step)
                if (ExistsClientViewModel.ClientExists)
                {
                    // Use the logic 1 summary view
                    if (SelectClientViewModel.SelectedClientId == null)
                    {
                        // Guards the .Value access below; a null id reaches the catch handler and
                        // the wizard stays on step 4.
                        throw new UnexpectedResultException("Selected client id should not be null");
                    }

                    await SummaryViewModel.InitializeAsync(SelectClientViewModel.SelectedClientId.Value, EditDogViewModel, ShoppingListViewModel);
                }
                else
                {
                    // Use the logic 2 summary view
                    await SummaryViewModel.InitializeAsync(EditClientViewModel, EditDogViewModel, ShoppingListViewModel);
                }
            }

            // for last page, classic save the client, dog and memberships -> return with result
            if (CurrentStep == 5)
            {
                // If saving throws, the catch below handles it, Result stays Cancel and the page
                // remains on step 5 so the user can try again.
                var dogId = await SaveAllAsync();
                Result = OKCancelEnum.OK;
                DogIdResult = dogId;

                await NavigationService.PopAsync();
                return;
            }

            // Reached only from steps 1 to 4, since step 5 returns above.
            CurrentStep++;
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Command to handle selected client change, a smooth change if the user selects a registered client
    /// </summary>
    public ICommand SelectedClientChangedCommand => new AsyncRelayCommand<ClientItemViewModel>(async(clientItemViewModel) => 
    {
        try
        {
            await Task.Delay(200);
            // A null item does not advance the wizard; a chosen client hands the Next command to
            // CommandHelper.Execute after a 200 ms pause.
            if (clientItemViewModel != null)
            {
                CommandHelper.Execute(GoToNextCommand);
            }
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    #endregion

    #region Private Methods
    private ResultDto ValidateCurrentStep()
    {
        // Step 1 always passes and step 2 follows ClientExists. Step 5 falls to the default
        // success, so saving runs without a further check. For example, on step 4 an invalid
        // shopping list makes GoToNextCommand show that list's message and stay put.
        switch (CurrentStep)
        {
            case 1:
                return ResultDto.Success();
            
            case 2:
                if (ExistsClientViewModel.ClientExists)
                {
                    return SelectClientViewModel.ValidateClientSelected();
                }
                else
                {
                    return EditClientViewModel.ValidateAll();
                }
            
            case 3:
                return EditDogViewModel.ValidateAll();
                
            case 4:
                return ShoppingListViewModel.ValidateAll();
            
            default:
                return ResultDto.Success();
        }
    }

    /// <summary>
    /// Loads the shopping list data that step 4 needs. The finally block marks the view model
    /// initialized and not busy even when loading throws; the exception then goes to the caller.
    /// </summary>
    public async Task InitializeAsync()
    {
        IsBusy = true;

        try
        {
            // Wait the data from membershiplistviewmodel
            await ShoppingListViewModel.InitializeAsync();
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Gathers all changes around one client id and saves them in a single ClientService.SaveAsync
    /// call. For an existing client no client change is sent (null) and the id comes from the
    /// selection. For a new client the id comes from the client change built by its editor, so the
    /// dog and memberships are tied to that new client. The DogCreatedWithNewClient message is sent
    /// only after the save returns, so a failed save sends nothing.
    /// </summary>
    private async Task<Guid> SaveAllAsync()
    {
        Guid clientId;
        ClientChange? clientChange;

        if (ExistsClientViewModel.ClientExists)
        {
            if (SelectClientViewModel.SelectedClientId == null)
            {
                throw new UnexpectedResultException("Selected client id should not be null");
            }

            clientChange = null;
            clientId = SelectClientViewModel.SelectedClientId.Value;
        }
        else
        {
            clientChange = await EditClientViewModel.GetClientChangeAsync();
            clientId = clientChange.Client.Id;
        }

        // Get dogChange
        var dogChange = await EditDogViewModel.GetDogChangeAsync(clientId);

        // Get all membershipChange
        var membershipChange = await ShoppingListViewModel.GetAllMembershipChangeAsync(clientId);

        // Save the client membership and dog
        await ClientService.SaveAsync(clientChange, dogChange, membershipChange);

        // If we have created a new client
        if (!ExistsClientViewModel.ClientExists)
        {
            // send a message to inform user
            WeakReferenceMessenger.Default.Send<DogCreatedWithNewClient>();
        }
        
        return dogChange.Dog.Id;
    }
    #endregion
}
