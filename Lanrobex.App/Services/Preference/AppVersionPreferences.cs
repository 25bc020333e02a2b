/*
 * Persists the last recorded app version string in MAUI Preferences under the
 * "AppVersion_"-prefixed key.
 */
namespace Lanrobex.App.Services.Preference;

public static class AppVersionPreferences
{
	private const string Prefix = "AppVersion_";

	/// <summary>
	/// With a null default, the getter returns null until a version has been saved.
	/// </summary>
	public const string DefaultLastAppVersion = null;
	
	public static string LastAppVersion
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(LastAppVersion), DefaultLastAppVersion);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(LastAppVersion), value);
	}
}
