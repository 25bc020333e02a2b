/*
 * Pairs a time zone id string with display text, forwarding both unchanged to the
 * TextItemViewModel base constructor.
 */
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;

namespace Lanrobex.App.ViewModels
{
    
	public class TimeZoneViewModel : TextItemViewModel<string>
	{
		public TimeZoneViewModel(string timeZoneId, string text)
			: base(timeZoneId, text)
		{
		}
	}
}
