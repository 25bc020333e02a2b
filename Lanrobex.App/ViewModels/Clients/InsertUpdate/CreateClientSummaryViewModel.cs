/*
 * Builds the three parts of a client summary (client details, an optional dog and the selected
 * memberships) either from a stored client looked up by id or from the unsaved forms of the
 * creation wizard. Both InitializeAsync overloads fill ClientSummary, then DogSummary, then
 * MembershipsSummary. They share the two private builders for the dog and membership parts. Each
 * call replaces the summary objects with new instances rather than updating the existing ones.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.ViewModels.Memberships.List;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrobex.App.ViewModels.Clients.InsertUpdate;

public class CreateClientSummaryViewModel : ViewModelBase
{
    #region Binding

    private ClientSummaryViewModel? clientSummary;
    public ClientSummaryViewModel? ClientSummary
    {
        get => clientSummary;
        set => SetProperty(ref clientSummary, value);
    }

    private DogSummaryViewModel? dogSummary;
    public DogSummaryViewModel? DogSummary
    {
        get => dogSummary;
        set => SetProperty(ref dogSummary, value);
    }

    private MembershipsSummaryViewModel? membershipsSummary;
    public MembershipsSummaryViewModel? MembershipsSummary
    {
        get => membershipsSummary;
        set => SetProperty(ref membershipsSummary, value);
    }

    #endregion

    #region Methods

    public CreateClientSummaryViewModel()
    {
    }

    /// <summary>
    /// Loads the client through ClientService and asks MembershipService whether it is a prospect.
    /// The dog still comes from the passed form and the memberships from the shopping list, not
    /// from storage.
    /// </summary>
    public async Task InitializeAsync(Guid clientId, EditDogViewModel? editDogViewModel, ShoppingListViewModel shoppingListViewModel)
    {
        ClientEntity clientEntity = await  ClientService.FindAsync(clientId);

        ClientSummary = new ClientSummaryViewModel
        {
            IsProspect = await MembershipService.IsProspectAsync(clientEntity.Id),
            CivilityEnum = clientEntity.CivilityEnum,
            Email = clientEntity.Email,
            ExternalId = clientEntity.ExternalId,
            FirstName = clientEntity.FirstName,
            LastName = clientEntity.LastName,
            Phone1 = clientEntity.Phone1,
            Phone2 = clientEntity.Phone2,
        };
        DogSummary = CreateDogSummary(editDogViewModel);
        MembershipsSummary = await CreateMembershipSummaryAsync(shoppingListViewModel);
    }

    /// <summary>
    /// Reads the current field values of the client form. Here a client counts as a prospect when
    /// the shopping list has no selected items: zero selected items gives IsProspect true, and one
    /// or more gives false.
    /// </summary>
    public async Task InitializeAsync(EditClientViewModel editClientViewModel, EditDogViewModel? editDogViewModel, ShoppingListViewModel shoppingListViewModel)
    {
        ClientSummary = new ClientSummaryViewModel
        {
            IsProspect = !shoppingListViewModel.GetSelectedShoppingItems().Any(),
            CivilityEnum =  editClientViewModel.Civility?.Value,
            Email = editClientViewModel.Email.Value,
            ExternalId = editClientViewModel.ExternalId.Value,
            FirstName = editClientViewModel.FirstName.Value,
            LastName = editClientViewModel.LastName.Value,
            Phone1 = editClientViewModel.Phone1.Value,
            Phone2 = editClientViewModel.Phone2.Value,
        };
        DogSummary = CreateDogSummary(editDogViewModel);
        MembershipsSummary = await CreateMembershipSummaryAsync(shoppingListViewModel);
    }

    /// <summary>
    /// Converts the selected shopping items one at a time, awaiting each before the next, so
    /// Memberships keeps the selection order of the shopping list. With nothing selected it returns
    /// an empty summary, not null.
    /// </summary>
    private async Task<MembershipsSummaryViewModel> CreateMembershipSummaryAsync(ShoppingListViewModel shoppingListViewModel)
    {
        MembershipsSummaryViewModel membershipSummary = new();

        foreach (ShoppingItemViewModel shoppingItem in shoppingListViewModel.GetSelectedShoppingItems())
        {
            var membershipItemDto = await shoppingItem.ConvertToMembershipItemViewModelAsync();

            membershipSummary.Memberships.Add(membershipItemDto);
        }

        return membershipSummary;
    }

    /// <summary>
    /// Returns null when no dog form is given, which is how a skipped dog step reaches the summary.
    /// Otherwise it copies the form's current values and flattens the level into its name and
    /// image.
    /// </summary>
    private DogSummaryViewModel? CreateDogSummary(EditDogViewModel? editDogViewModel)
    {
        if(editDogViewModel != null)
        {
            return new DogSummaryViewModel
            {
                BirthDate = editDogViewModel.BirthDate.Value,
                Breed = editDogViewModel.Breed,
                BreedSecondary = editDogViewModel.BreedSecondary,
                GenderEnum = editDogViewModel.Gender?.Value,
                IsNeutered = editDogViewModel.IsNeutered,
                Name = editDogViewModel.Name.Value,
                PhotoImageSource = editDogViewModel.PhotoImageSource,
                LevelName = editDogViewModel.Level.Value.Name,
                LevelImageSource = editDogViewModel.Level.ImageSource
            };
        } 
        else
        {
            return null;
        }
        
    }

    #endregion
}
