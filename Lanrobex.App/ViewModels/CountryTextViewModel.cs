/*
 * Pairs a country code string with display text; the constructor only forwards both to the
 * TextItemViewModel base.
 */
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;

namespace Lanrobex.App.ViewModels
{
	public class CountryTextViewModel : TextItemViewModel<string>
	{
		public CountryTextViewModel(string isoCountryCode, string text)
			: base(isoCountryCode, text)
		{
		}
	}
}
