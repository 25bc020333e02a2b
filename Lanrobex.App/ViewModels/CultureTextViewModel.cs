/*
 * Pairs a CultureEnum value with display text, forwarding both unchanged to the generic
 * TextItemViewModel base constructor.
 */
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;

namespace Lanrobex.App.ViewModels
{
	public class CultureTextViewModel : TextItemViewModel<CultureEnum>
	{
		public CultureTextViewModel(CultureEnum value, string text)
			: base(value, text)
		{
		}
	}
}
