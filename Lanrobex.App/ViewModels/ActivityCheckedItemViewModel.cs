/*
 * Check-list item whose value is an ActivityEntity, with an image shown beside it.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;

namespace Lanrobex.App.ViewModels
{
	public class ActivityCheckedItemViewModel : CheckedItemViewModel<ActivityEntity>
	{
		public ImageSource ImageSource { get; set; }
	}
}
