/*
 * Declares reading and updating user settings, plus yes/no queries about the login security page,
 * fingerprint options and Cgu validation. The Cgu page check takes a modification date, and
 * validation takes a nullable date.
 */
using Lanrobex.App.DatabaseEntities;
namespace Lanrobex.App.Services.UserSetting
{
    public interface IUserSettingsService
    {
        Task<UserSettings> GetUserSettingsAsync();

        Task<bool> UpdateAsync(UserSettings userSettings);

        Task<bool> ShouldShowLoginSecurityPageAsync();

        Task<bool> IsFingerprintShownOnStartupAsync();

        Task<bool> IsFingerprintEnabledAsync();

        Task<bool> ShouldShowCguValidationPageAsync(DateTime dateModificationCGU);

        Task<bool> ValidateCguAsync(DateTime? validationDate);
    }
}
