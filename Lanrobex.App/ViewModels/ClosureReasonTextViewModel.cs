/*
 * Pairs a closure reason entity with display text by passing both unchanged to the generic
 * TextItemViewModel base.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
namespace Lanrobex.App.ViewModels
{
	public class ClosureReasonTextViewModel : TextItemViewModel<ClosureReasonEntity>
	{
		public ClosureReasonTextViewModel(ClosureReasonEntity value, string text): base(value, text)
        {
        }
	}
}
