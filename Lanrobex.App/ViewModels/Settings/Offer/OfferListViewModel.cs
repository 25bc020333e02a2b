/*
 * Loads the organisation's non-deleted offers into a bindable list and opens an offer editor page,
 * either for a tapped item or with no id for a new offer. After the editor page returns, any
 * result other than Unchanged marks this list's Result as Changed and reloads the whole list
 * through InitializeAsync, so whoever owns this view model can tell from Result whether offers
 * were altered.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.Offer;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;


namespace Lanrobex.App.ViewModels.Settings.Offer
{
    public class OfferListViewModel : ViewModelBase
    {
        private ObservableCollection<OfferItemViewModel> offers = new();
        public ObservableCollection<OfferItemViewModel> Offers
        {
            get => this.offers;
            set => SetProperty(ref this.offers, value);
        }
        public ICommand OfferSelectedCommand => new AsyncRelayCommand<OfferItemViewModel>(async (item) =>
        {
            try
            {
                // A null item is ignored, so no page opens and nothing is reloaded.
                if(item != null)
                    await ShowOfferPageAsync(item.Id);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
        public ICommand CreateOfferCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Same path as for an existing offer, but with no id.
                await ShowOfferPageAsync(null);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        private async Task ShowOfferPageAsync(Guid? offerId)
        {
            OfferPage offerPage = new(offerId);
            // Waits until the pushed page hands back its ContentActionExEnum, so the code below
            // runs only after the editor has closed.
            ContentActionExEnum result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(offerPage, true);
            // Inserted, Updated and Deleted all trigger a reload; only Unchanged skips it.
            if(result != ContentActionExEnum.Unchanged)
            {
                Result = ChangedEnum.Changed;
                await InitializeAsync();
            }
        }
        /// <summary>
        /// Once set to Changed it is never set back to Unchanged in this class, so one edit among
        /// several still reports Changed.
        /// </summary>
        public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

        public OfferListViewModel()
        {
        }

        public async Task InitializeAsync()
        {
            this.IsBusy = true;
            try
            {
                var offerEntities = await OrganisationDataService.GetAllOffersAsync(new OfferFilter { IncludeDeleted = false });
                var viewModels = new List<OfferItemViewModel>();
                // OrderBy on IsEnabled == false puts false keys (enabled offers) first, then sorts
                // by name. Example: B enabled, A disabled, C enabled gives B, C, A.
                foreach(OfferEntity offerEntity in offerEntities
                    .OrderBy(offer => offer.IsEnabled == false)
                    .ThenBy(offer => offer.Name))
                {
                    // Both descriptions are awaited one offer at a time, so load time grows with
                    // the number of offers.
                    viewModels.Add(new()
                    {
                        Id = offerEntity.Id,
                        Name = offerEntity.Name,
                        ValidityDescription = await OrganisationDataService.GetOfferValidityDescription(offerEntity),
                        ActivityDescriptions = await OrganisationDataService.GetActivityDescriptionsAsync(offerEntity.Id),
                        IsEnabled = offerEntity.IsEnabled,
                    });
                }
                // The collection is replaced in one step, so the view sees a single property
                // change. If loading throws, the previous list stays.
                this.Offers = new(viewModels);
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
