/*
 * Passes an ISO currency symbol and its display text unchanged to TextItemViewModel.
 */
namespace Lanrobex.App.ViewModels
{
	public class CurrencyTextViewModel : TextItemViewModel<string>
	{
		public CurrencyTextViewModel(string isoCurrencySymbol, string text)
			: base(isoCurrencySymbol, text)
		{
		}
	}
}
