/*
 * Decides which clients and dogs stay usable for an account and shows the dialog offered when a
 * locked feature is used. When any subscription is in action, both reports get a null list and
 * lock nothing. Otherwise the client report unlocks the non-deleted clients returned newest first
 * for the free-account customer maximum. The dog report keeps dogs from a query given the
 * free-account dog maximum, but only those whose owner is unlocked in that client report. Both
 * dialogs read the saved server configuration and open the pricing page when the dialog returns
 * OK.
 */
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.NavigationWeb;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.Services.Subscription;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.Domain.Sorts.Client;
using Lanrobex.Domain.Sorts.Dog;

namespace Lanrobex.App.Services.Premium
{
    public class PremiumService : IPremiumService
    {
        /// <summary>
        /// Each of these properties calls IoC.Resolve on every access; nothing is cached in this
        /// class.
        /// </summary>
        public IAuthentificationService AuthentificationService => IoC.Resolve<IAuthentificationService>();
        public IAccountService AccountService => IoC.Resolve<IAccountService>();
        public ISubscriptionLanrobexService SubscriptionLanrobexService => IoC.Resolve<ISubscriptionLanrobexService>();
        public IClientService ClientService => IoC.Resolve<IClientService>();
        public IDogService DogService => IoC.Resolve<IDogService>();
        public IConfigurationService ConfigurationService => IoC.Resolve<IConfigurationService>();
        public IDialogService DialogService => IoC.Resolve<IDialogService>();
        public IOpenUrlService OpenUrlService => IoC.Resolve<IOpenUrlService>();
        public INavigationOnWebService NavigationOnWebService => IoC.Resolve<INavigationOnWebService>();

        public async Task<LockedClientsReport> GetLockedClientsAsync()
        {
            List<Guid> unlockedClientIds;
            // Any subscription in action lifts the limit: the null list makes IsLocked return
            // false for every client.
            if ((await SubscriptionLanrobexService.GetSubscriptionsInActionAsync()).Any())
            {
                unlockedClientIds = null;
            }
            else
            {
                var savedServerAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();
                // Non-deleted clients are sorted by creation date, newest first, with the
                // free-account customer maximum as the third argument; if the call returns the 10
                // newest of 12 clients, the 2 oldest are locked.
                var mostRecentClients = await ClientService.GetAllAsync(new ClientFilter()
                {
                    IncludeDeleted = false
                }, ClientSortEnum.CreationDate_Descending, savedServerAppConfiguration.FreeAccountMaxCustomerCount);
                unlockedClientIds = mostRecentClients.Select(o => o.Id).ToList();
            }

            return new LockedClientsReport(unlockedClientIds);
        }

        public async Task<LockedDogsReport> GetLockedDogsAsync()
        {
            List<Guid> unlockedDogIds;
            if ((await SubscriptionLanrobexService.GetSubscriptionsInActionAsync()).Any())
            {
                unlockedDogIds = null;
            }
            else
            {
                var savedServerAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();
                var dogsWithValidCount = await DogService.GetAllAsync(new DogFilter()
                {
                    IncludeDeleted = false,
                    MaxDogCountByClientId = savedServerAppConfiguration.FreeAccountMaxDogCount
                }, DogSortEnum.CreationDate_Descending);
                // A dog stays unlocked only when its ClientIdOwner is in the unlocked client list;
                // this call repeats the subscription check inside GetLockedClientsAsync.
                var lockedClientsReport = await GetLockedClientsAsync();
                // A dog returned by the dog query is still dropped when its owner is outside the
                // unlocked clients, so it ends up locked.
                unlockedDogIds = dogsWithValidCount.Where(dog => lockedClientsReport.IsLocked(dog.ClientIdOwner) == false).Select(o => o.Id).ToList();
            }

            return new LockedDogsReport(unlockedDogIds);
        }

        /// <summary>
        /// The message fills the client count format with the free-account customer maximum and the
        /// application name; on OK the pricing page opens, and any other result only closes the
        /// dialog.
        /// </summary>
        public async Task ShowDialogLockedClientFeature()
        {
            var savedServerAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();

            var okOrCancel = await DialogService.ShowModalOkCancelWithBannerAsync(
                Resources_Strings.Premium_LockedFeatureTitle,
                string.Format(Resources_Strings.Premium_LockedFeature_ClientCountFormat, savedServerAppConfiguration.FreeAccountMaxCustomerCount, Resources_Strings.ApplicationName),
                null,
                null,
                Resources_Strings.Premium_LockedFeature_Subscribe,
                Resources_Strings.Generic_Close,
                ResourceHelper.GetImageSource("riley_stone_unsplash1.jpg"),
                ResourceHelper.GetImageSource("lock_crown_grey.png"),
                ButtonStyleEnum.Secondary);

            if (okOrCancel == OKCancelEnum.OK)
            {
                await NavigationOnWebService.GoToPricingWithAutoLoginAsync();
            }
        }

        /// <summary>
        /// The dog format receives the dog maximum, then the customer maximum, then the application
        /// name, so its placeholders must follow that order.
        /// </summary>
        public async Task ShowDialogLockedDogFeature()
        {
            var savedServerAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();

            var okOrCancel = await DialogService.ShowModalOkCancelWithBannerAsync(
                Resources_Strings.Premium_LockedFeatureTitle,
                string.Format(Resources_Strings.Premium_LockedFeature_DogCountFormat, savedServerAppConfiguration.FreeAccountMaxDogCount, savedServerAppConfiguration.FreeAccountMaxCustomerCount, Resources_Strings.ApplicationName),
                null,
                null,
                Resources_Strings.Premium_LockedFeature_Subscribe,
                Resources_Strings.Generic_Close,
                ResourceHelper.GetImageSource("riley_stone_unsplash1.jpg"),
                ResourceHelper.GetImageSource("lock_crown_grey.png"),
                ButtonStyleEnum.Secondary);

            if (okOrCancel == OKCancelEnum.OK)
            {
                await NavigationOnWebService.GoToPricingWithAutoLoginAsync();
            }
        }
    }
}
