/*
 * Builds the visual for one membership activity item: a LabeledRadio whose value and text bind to
 * the item's view model. The text has two spans, the activity name and then a unit label in a
 * muted resource colour. Every radio built here gets the same group name.
 */
using Microsoft.Maui.Controls.Internals;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

public partial class _CreateReservationContentMembershipView : global::Microsoft.Maui.Controls.ContentView
{
	private sealed partial class Templates
	{
		internal sealed partial class MembershipActivityTemplate
		{
			internal object LoadDataTemplate()
			{
				var membershipRadio = new global::Lanrobex.App.Controls.LabeledRadio();
				// Each created radio gets its own name scope, so names registered inside one item
				// don't clash with those of other items built from the same template.
				NameScope.SetNameScope(membershipRadio, new NameScope());
				membershipRadio.SetValue(global::Lanrobex.App.Controls.LabeledRadio.IsRadioLeftProperty, true);
				// A missing resource key or a value that isn't a double throws here, and so does a
				// null Application.Current.
				membershipRadio.FontSize = (double)global::Microsoft.Maui.Controls.Application.Current!.Resources["MidMediumSize"];
				// The binding has no source, so it resolves against the item's BindingContext, the
				// activity view model.
				membershipRadio.SetBinding(global::Lanrobex.App.Controls.LabeledRadio.ValueProperty,
					new global::Microsoft.Maui.Controls.Binding(nameof(global::Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared.ReservationMembershipActivityViewModel.MembershipActivityId)));
				// The group name is a constant, so radios from every item built here share one
				// group.
				membershipRadio.SetValue(global::Lanrobex.App.Controls.LabeledRadio.GroupNameProperty, "Memberships");

				var formattedText = new global::Microsoft.Maui.Controls.FormattedString();

				var activityNameSpan = new global::Microsoft.Maui.Controls.Span();
				activityNameSpan.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty,
					new global::Microsoft.Maui.Controls.Binding(nameof(global::Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared.ReservationMembershipActivityViewModel.ActivityName)));
				formattedText.Spans.Add(activityNameSpan);

				var unitLabelSpan = new global::Microsoft.Maui.Controls.Span();
				unitLabelSpan.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty,
					new global::Microsoft.Maui.Controls.Binding(nameof(global::Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared.ReservationMembershipActivityViewModel.UnitLabel)));
				// The colour lookup fails in the same way as the font size lookup if the resource
				// is absent or not a Color.
				unitLabelSpan.TextColor = (global::Microsoft.Maui.Graphics.Color)global::Microsoft.Maui.Controls.Application.Current!.Resources["TextColorSub"];
				formattedText.Spans.Add(unitLabelSpan);

				// Both spans are already added, so the radio receives the complete two-part text.
				membershipRadio.SetValue(global::Lanrobex.App.Controls.LabeledRadio.FormattedTextProperty, formattedText);
				return membershipRadio;
			}
		}
	}
}
