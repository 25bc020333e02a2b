/*
 * A checkable level entity item with a settable image for display.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;

namespace Lanrobex.App.ViewModels
{
	public class LevelCheckedItemViewModel : CheckedItemViewModel<LevelEntity>
	{
		public ImageSource ImageSource { get; set; }
	}
}
