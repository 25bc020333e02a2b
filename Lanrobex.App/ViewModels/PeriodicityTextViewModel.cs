/*
 * A text item for a periodicity value; the constructor only forwards.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
	public class PeriodicityTextViewModel : TextItemViewModel<PeriodicityEnum>
	{
		public PeriodicityTextViewModel(PeriodicityEnum value, string text)
			: base(value, text)
		{
		}
	}
}
