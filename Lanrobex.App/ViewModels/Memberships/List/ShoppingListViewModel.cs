/*
 * Builds a shopping list of membership offers the user can pick from and turns the picked ones
 * into one combined membership change. InitializeAsync loads every offer that is neither deleted
 * nor disabled, creates one item per offer and adds a final tailored item with no offer.
 * ValidateAll checks every item and reports all failures together. GetAllMembershipChangeAsync
 * asks each selected item for its change and merges the results in list order.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Responses;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Memberships.List;

public class ShoppingListViewModel : ViewModelBase
{
    // Fields
    private ObservableCollection<ShoppingItemViewModel> shoppingItems = new ObservableCollection<ShoppingItemViewModel>();

    // Properties
    public ObservableCollection<ShoppingItemViewModel> ShoppingItems { get => shoppingItems; set => SetProperty(ref shoppingItems, value); }

    // Data (returned when page is popped)
    public ChangedEnum Result = ChangedEnum.Unchanged;

    // Constructor
    public ShoppingListViewModel() : base()
    {
    }

    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            List<OfferEntity> offerEntities = await OrganisationDataService.GetAllOffersAsync(new OfferFilter() { IncludeDeleted = false, IncludeDisabled = false });

            // Items are collected in a local list and the bound collection is replaced once, so
            // the view gets a single change notification rather than one per item.
            List<ShoppingItemViewModel> shoppingItems = new List<ShoppingItemViewModel>();
            foreach (OfferEntity offerEntity in offerEntities)
            {
                ShoppingItemViewModel shoppingItem = new ShoppingItemViewModel();
                await shoppingItem.InitializeAsync(offerEntity.Id);

                shoppingItems.Add(shoppingItem);
            }

            // Add the item for custom/tailored memberships (no offer ID).
            ShoppingItemViewModel tailoredShoppingItem = new ShoppingItemViewModel();
            // Passing null gives the custom membership entry, which sits last after the offers,
            // even when no offers exist.
            await tailoredShoppingItem.InitializeAsync(null);
            shoppingItems.Add(tailoredShoppingItem);

            ShoppingItems = new ObservableCollection<ShoppingItemViewModel>(shoppingItems);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    public ResultDto ValidateAll()
    {
        List<string?> messages = new List<string?>();

        bool allValid = true;
        // Every item is checked, not just until the first failure, so all errors can be reported
        // at once.
        foreach (ShoppingItemViewModel shoppingItem in ShoppingItems)
        {
            if (!shoppingItem.ValidateAll(out string? errorMessage))
            {
                messages.Add(errorMessage);
                allValid = false;
            }
        }

        // Messages are joined one per line: failures "A" and "B" give "A", a newline, then "B",
        // with Succeeded false. With no failures Message is null, and a failing item with a null
        // message still adds an empty line.
        string? message = messages.Count > 0 ? string.Join(Environment.NewLine, messages) : null;

        return new ResultDto()
        {
            Succeeded = allValid,
            Message = message,
        };
    }

    public async Task<MembershipChange?> GetAllMembershipChangeAsync(Guid clientId)
    {
        IEnumerable<ShoppingItemViewModel> selectedShoppingItems = GetSelectedShoppingItems();
        if (!selectedShoppingItems.Any())
        {
            // Returns null rather than an empty change, so callers can tell that nothing was
            // selected.
            return null;
        }

        // Starts empty with no change reason; each selected item's change is then merged in,
        // awaited one at a time.
        MembershipChange membershipChangeMerged = new MembershipChange()
        {
            MembershipActivities = new List<DatabaseEntities.Client.MembershipActivityEntity>(),
            Memberships = new List<DatabaseEntities.Client.MembershipEntity>(),
            ChangeReason = null,
        };

        foreach (ShoppingItemViewModel shoppingItem in selectedShoppingItems)
        {
            MembershipChange membershipChange = await shoppingItem.GetMembershipChangedAsync(clientId);
            membershipChangeMerged.Merge(membershipChange);
        }

        return membershipChangeMerged;
    }

    public IEnumerable<ShoppingItemViewModel> GetSelectedShoppingItems()
    {
        // The query is deferred, so IsSelected is read again each time the result is enumerated.
        return ShoppingItems.Where(shoppingItem => shoppingItem.IsSelected);
    }
}
