/*
 * Persists a single go-to-website warning flag in MAUI Preferences under a "Contact_"-prefixed
 * key.
 */
namespace Lanrobex.App.Services.Preference;

public static class ContactPreferences
{
	private const string Prefix = "Contact_";


	/// <summary>
	/// The getter returns true until a false value is saved.
	/// </summary>
	public const bool DefaultShowWarningGoToWebSite = true;

	public static bool ShowWarningGoToWebSite
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(ShowWarningGoToWebSite), DefaultShowWarningGoToWebSite);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(ShowWarningGoToWebSite), value);
	}
}
