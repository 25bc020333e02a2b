/*
 * Reads and saves the single user settings record through UserSettingsDao, and combines its stored
 * flags with the device's biometric state from CrossFingerprint. The results decide which startup
 * pages and fingerprint prompts apply. Each query reloads the settings, so it sees the last saved
 * record. ValidateCguAsync is the only method here that changes a field before saving.
 */
using Lanrobex.App.Database;
using Lanrobex.App.DatabaseEntities;
using Plugin.Fingerprint;
using System;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.UserSetting
{
    public class UserSettingsService : IUserSettingsService
    {
        public UserSettingsService()
        {
        }

        public async Task<UserSettings> GetUserSettingsAsync()
        {
            return await new UserSettingsDao().GetSingletonAsync();
        }

        public async Task<bool> UpdateAsync(UserSettings userSettings)
        {
            return await new UserSettingsDao().UpdateAsync(userSettings);
        }

        public async Task<bool> ShouldShowLoginSecurityPageAsync()
        {
            var userSettings = await this.GetUserSettingsAsync();

            var shouldShow = userSettings.WasLoginSecurityPageShown == false;
            // The page is shown only when it has not been shown yet and the device's
            // authentication type, converted to its integer value, is anything other than 0.
            // Because of &&, the device is not queried once the page has already been shown.
            return shouldShow && Convert.ToInt32(await CrossFingerprint.Current.GetAuthenticationTypeAsync()) != 0;
        }

        public async Task<bool> ShouldShowCguValidationPageAsync(DateTime dateModificationCGU)
        {
            var userSettings = await this.GetUserSettingsAsync();
            DateTime? validationDate = userSettings.TermsValidationDate;

            // A missing validation date always shows the page. Otherwise the page shows only when
            // validation is strictly earlier than the modification: validated at 09:00 and
            // modified at 10:00 the same day shows it, while equal times do not.
            return validationDate is null || validationDate < dateModificationCGU;
        }

        public async Task<bool> IsFingerprintShownOnStartupAsync()
        {
            var userSettings = await GetUserSettingsAsync();
            var isFingerprintShown = userSettings.IsFingerprintShownOnStartup && userSettings.IsFingerprintEnabled;

            // Both stored flags must be true before the device is asked about availability; &&
            // skips the device call otherwise.
            return isFingerprintShown && await CrossFingerprint.Current.IsAvailableAsync(false);
        }

        public async Task<bool> IsFingerprintEnabledAsync()
        {
            var isFingerprintEnabled = (await GetUserSettingsAsync()).IsFingerprintEnabled;

            return isFingerprintEnabled && await CrossFingerprint.Current.IsAvailableAsync(false);
        }

        public async Task<bool> ValidateCguAsync(DateTime? dateValidationCgu)
        {
            var userSettings = await GetUserSettingsAsync();
            userSettings.TermsValidationDate = dateValidationCgu;
            // The new date, which may be null, is written onto the freshly loaded settings and
            // saved; the DAO's update result is returned as is.
            return await UpdateAsync(userSettings);
        }
    }
}
