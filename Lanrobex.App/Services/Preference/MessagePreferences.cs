/*
 * Defines string values for message channels and SMS types, and stores the chosen SMS type and
 * preferred channel in MAUI Preferences under "Message_"-prefixed keys. The setters do not check
 * that a saved string matches one of these constants.
 */
using System;

namespace Lanrobex.App.Services.Preference;

public static class MessagePreferences
{
	private const string Prefix = "Message_";

	public const string Channel_Email = "Email";
	public const string Channel_SMS = "SMS";
	public const string Channel_Both = "Both";

	//SMS Type
	public const string SMSType_GroupSMS = "GroupSMS"; // SMS a groupe
	public const string SMSType_IndividualSMS = "IndividualSMS"; // SMS a destinataire

	
	public static string SMSType
	{
		// Returns GroupSMS when nothing has been saved.
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(SMSType), SMSType_GroupSMS);
		set => Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(SMSType), value);
	}

	public const string PreferedChannel_Email = "PreferEmail";
	public const string PreferedChannel_SMS = "PreferSMS";
	public const string PreferedChannel_Both = "SendBoth";

	
	public static string PreferedChannel
	{
		// Defaults to "PreferSMS". The PreferedChannel_* values differ from the Channel_* values,
		// so the two sets cannot be swapped.
		get => Microsoft.Maui.Storage.Preferences.Get(Prefix + nameof(PreferedChannel), PreferedChannel_SMS);
		set
		{          
            Microsoft.Maui.Storage.Preferences.Set(Prefix + nameof(PreferedChannel), value);         
		}
	}
}
