/*
 * Declares premium-limit reports on locked clients and dogs, with one dialog call per locked
 * feature.
 */
namespace Lanrobex.App.Services.Premium
{
    public interface IPremiumService
    {
        public Task<LockedClientsReport> GetLockedClientsAsync();
        public Task<LockedDogsReport> GetLockedDogsAsync();
        public Task ShowDialogLockedClientFeature();
        public Task ShowDialogLockedDogFeature();
    }
}
