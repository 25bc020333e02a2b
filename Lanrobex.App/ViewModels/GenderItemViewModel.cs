/*
 * A text item for a nullable gender value that also carries an image fixed at construction.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
	public class GenderItemViewModel : TextItemViewModel<GenderEnum?>
	{
		public GenderItemViewModel(GenderEnum? value, string text, ImageSource imageSource)
			: base(value, text)
		{
			ImageSource = imageSource;
		}

		public ImageSource ImageSource { get; }
	}
}
