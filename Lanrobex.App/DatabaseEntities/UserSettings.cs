/*
 * Stores user preferences as an entity row: startup screens, fingerprint use, free-text
 * information and a nullable terms validation date.
 */
namespace Lanrobex.App.DatabaseEntities
{

    using Lanrobex.App.DatabaseEntities.Base;

    public class UserSettings : Entity
    {
        public bool WasLoginSecurityPageShown { get; set; }
        public bool IsFingerprintShownOnStartup { get; set; }
        public bool IsTutorialShownOnStartup { get; set; }

        public bool IsFingerprintEnabled { get; set; }

        public string Information { get; set; }

        public DateTime? TermsValidationDate { get; set; }
    }
}
