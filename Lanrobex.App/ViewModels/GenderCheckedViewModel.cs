/*
 * A checkable item for a nullable gender value; arguments pass straight to the base.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
	public class GenderCheckedViewModel : CheckedItemViewModel<GenderEnum?>
	{
		public GenderCheckedViewModel(GenderEnum? value, string text, bool isChecked)
			: base(value, text, isChecked)
		{
		}
	}
}
