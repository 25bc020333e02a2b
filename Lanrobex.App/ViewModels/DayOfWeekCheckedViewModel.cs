/*
 * A checkable day-of-week item; every argument goes straight to the base.
 */
namespace Lanrobex.App.ViewModels
{
	public class DayOfWeekCheckedViewModel : CheckedItemViewModel<DayOfWeek>
	{
		public DayOfWeekCheckedViewModel(DayOfWeek value, string text, bool isChecked)
			: base(value, text, isChecked)
		{
		}
	}
}
