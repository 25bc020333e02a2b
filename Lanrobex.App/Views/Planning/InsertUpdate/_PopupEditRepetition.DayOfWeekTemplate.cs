/*
 * Builds each day-of-week choice as a radio that takes half a flex line, joins a fixed group, and
 * shows the item's Text.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels;
namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _PopupEditRepetition : global::Mopups.Pages.PopupPage
{
	private sealed class SingleDayOfWeekTemplate
	{
		internal object LoadDataTemplate()
		{
			LabeledRadio labeledRadio = new LabeledRadio();

			labeledRadio.SetValue(FlexLayout.BasisProperty, new FlexBasis(0.5f, true));
			labeledRadio.SetValue(LabeledRadio.IsRadioLeftProperty, true);
			labeledRadio.SetValue(LabeledRadio.GroupNameProperty, "SingleDaysOfWeek");

			labeledRadio.SetBinding(LabeledRadio.TextProperty, new Binding(nameof(DayOfWeekCheckedViewModel.Text)));
			// Binding to "." sets the radio's value to the bound item itself.
			labeledRadio.SetBinding(LabeledRadio.ValueProperty, new Binding("."));

			return labeledRadio;
		}
	}
}
