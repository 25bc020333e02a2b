/*
 * Persists planning display settings in MAUI Preferences under "Planning_"-prefixed keys: the
 * visible hour range, a warning flag and the preferred Syncfusion scheduler view. The hours and
 * the flag are stored directly. The SchedulerView enum is round-tripped through its name string by
 * ToPreferenceString and FromPreferenceString, so a stored name that cannot be parsed falls back
 * to Agenda.
 */
using System;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Services.Preference;

public static class PlanningPreferences
{
	private const string Prefix = "Planning_";

	/// <summary>
	/// Hours are stored as doubles, and nothing here keeps StartHour below EndHour or within 0–24.
	/// </summary>
	public const double DefaultStartHour = 7;
	public static double StartHour
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(StartHour), DefaultStartHour);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(StartHour), value);
	}

	public const double DefaultEndHour = 21; 
	public static double EndHour
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(EndHour), DefaultEndHour);  
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(EndHour), value);
	}

	public const bool DefaultShowWarningGoToWebSite = true;
	
	public static bool ShowWarningGoToWebSite
	{
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(ShowWarningGoToWebSite), DefaultShowWarningGoToWebSite);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(ShowWarningGoToWebSite), value);
	}

	public const SchedulerView DefaultSchedulerView = SchedulerView.Agenda;
	public static SchedulerView PreferedSchedulerView
	{
		get => FromPreferenceString(Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(PreferedSchedulerView), ToPreferenceString(DefaultSchedulerView)));
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(PreferedSchedulerView), ToPreferenceString(value));
	}

	private static string ToPreferenceString(SchedulerView schedulerView)
	{
		return schedulerView.ToString();
	}
	private static SchedulerView FromPreferenceString(string preferenceString)
	{
		// Enum.TryParse also accepts numeric strings, so a stored "2" parses to whatever
		// SchedulerView has value 2.
		if(Enum.TryParse(typeof(SchedulerView), preferenceString, out object? value))
		{
			return (SchedulerView)value;
		}
		return DefaultSchedulerView;
	}
}
