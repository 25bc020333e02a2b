/*
 * Text item whose value is a nullable CivilityEnum; both arguments go to the base.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
	public class CivilityItemViewModel : TextItemViewModel<CivilityEnum?>
	{
		public CivilityItemViewModel(CivilityEnum? value, string text)
			: base(value, text)
		{
		}
	}
}
