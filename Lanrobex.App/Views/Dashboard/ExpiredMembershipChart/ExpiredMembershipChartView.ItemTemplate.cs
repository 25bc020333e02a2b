/*
 * Builds the visual for one expired-membership item in code: a styled frame around a touch-effects
 * view holding two horizontal rows, each with a label on the left and status elements on the
 * right, all bound to the item. Styles and the converter are looked up by key, from the owner
 * element up its parents and then in application resources. A touch-up runs a command taken from
 * the enclosing view model and passes the item itself.
 */
namespace Lanrobex.App.Views.Dashboard.ExpiredMembershipChart {
    using System.Collections.Generic;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Shapes;
    using Syncfusion.Maui.Core;
    using Lanrobex.App.Controls;
    using Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;


    public partial class ExpiredMembershipChartView : ContentView {

        private sealed class ExpiredMembershipItemTemplate {

            /// <summary>
            /// Starting point for every resource lookup; the parent chain is walked at call time,
            /// so results depend on where this element sits then.
            /// </summary>
            private readonly Element resourceOwner;

            public ExpiredMembershipItemTemplate(Element resourceOwner) {
                this.resourceOwner = resourceOwner;
            }

            /// <summary>
            /// Each call builds a new, separate control tree, so items never share controls.
            /// </summary>
            internal object LoadDataTemplate() {
                var frame = new CustomFrame();
                frame.Style = (Style)FindResource("CustomFrameDetailStyle");

                var effectsView = new SfEffectsView();
                // The command is resolved on the nearest ancestor whose binding context is an
                // ExpiredMembershipChartViewModel, not on the item.
                effectsView.SetBinding(SfEffectsView.TouchUpCommandProperty, new Binding(
                    "ExpiredMembershipClickedCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ExpiredMembershipChartViewModel))));
                // "." binds the parameter to the item's own binding context, so the command
                // receives the touched item.
                effectsView.SetBinding(SfEffectsView.TouchUpCommandParameterProperty, new Binding("."));

                var content = new StackLayout();
                content.Style = (Style)FindResource("CustomFrameDetailContentStyle");

                var headerRow = new StackLayout { Orientation = StackOrientation.Horizontal };

                var clientNameLabel = new Label();
                clientNameLabel.SetBinding(Label.TextProperty, new Binding("ClientFullName"));
                clientNameLabel.Style = (Style)FindResource("MediumLabelStyle");
                // StartAndExpand lets the name take the spare width, pushing the ended-since label
                // to the right edge.
                clientNameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                headerRow.Children.Add(clientNameLabel);

                var endedSinceLabel = new Label();
                endedSinceLabel.SetBinding(Label.TextProperty, new Binding(
                    "MembershipActualEndDate",
                    converter: (IValueConverter)FindResource("DateToEndedSinceXDayStringConverter")));
                endedSinceLabel.Style = (Style)FindResource("ItemBodyMicroLabelStyle");
                endedSinceLabel.HorizontalOptions = LayoutOptions.End;
                headerRow.Children.Add(endedSinceLabel);

                content.Children.Add(headerRow);

                var detailRow = new StackLayout { Orientation = StackOrientation.Horizontal };

                var membershipNameLabel = new Label();
                membershipNameLabel.SetBinding(Label.TextProperty, new Binding("MembershipName"));
                membershipNameLabel.Style = (Style)FindResource("ItemBodySubLabelStyle");
                membershipNameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                detailRow.Children.Add(membershipNameLabel);

                // Each marker is shown only while its flag is true; both can be visible at once.
                var endDateReachedMarker = new Ellipse();
                endDateReachedMarker.Style = (Style)FindResource("EllipseDayStyle");
                endDateReachedMarker.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMembershipEndDateReached"));
                endDateReachedMarker.HorizontalOptions = LayoutOptions.End;
                detailRow.Children.Add(endDateReachedMarker);

                var unitConsumedMarker = new Ellipse();
                unitConsumedMarker.Style = (Style)FindResource("EllipseUnitStyle");
                unitConsumedMarker.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMembershipUnitConsumed"));
                unitConsumedMarker.HorizontalOptions = LayoutOptions.End;
                detailRow.Children.Add(unitConsumedMarker);

                content.Children.Add(detailRow);

                // Nesting is frame, then effects view, then content, so touches anywhere inside
                // the content trigger the command.
                effectsView.Content = content;
                frame.Content = effectsView;
                return frame;
            }

            private object FindResource(string key) {
                // The nearest VisualElement holding the key wins; non-visual ancestors are
                // skipped. A key defined on both a parent page and the application resolves to the
                // page's value.
                for (var current = resourceOwner; current != null; current = current.Parent) {
                    if (current is VisualElement visualElement && visualElement.Resources.TryGetValue(key, out var value)) {
                        return value;
                    }
                }
                if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out var applicationValue)) {
                    return applicationValue;
                }
                // Throwing here means the casts in LoadDataTemplate never receive null for a
                // missing key.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
