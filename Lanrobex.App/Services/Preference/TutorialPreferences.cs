/*
 * Stores two independent tutorial-completion flags in MAUI Preferences under "Tutorial_"-prefixed
 * keys. Each reads false until set.
 */
namespace Lanrobex.App.Services.Preference;

public static class TutorialPreferences
{
	private const string Prefix = "Tutorial_";

	public static bool IsWebPortalCompleted
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(IsWebPortalCompleted), false);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(IsWebPortalCompleted), value);
	}

			
	/// <summary>
	/// Uses its own key, so it is unaffected by IsWebPortalCompleted.
	/// </summary>
	public static bool IsLinkWebPortalCompleted
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(IsLinkWebPortalCompleted), false);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(IsLinkWebPortalCompleted), value);
	}
}
