/*
 * Builds in code the row shown for each expiring membership in the chart's list, looking up the
 * styles and converters it needs by key. The nested template keeps a reference to its root view.
 * LoadDataTemplate reads resources through root.FindResource and binds each row's controls to an
 * ExpiringMembershipEntity. The tap command comes from the root view's binding context.
 * FindResource searches the view's own Resources first and then the application's.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core;

namespace Lanrobex.App.Views.Dashboard.ExpiringMembershipChart
{
    /// <summary>
    /// The item template of the compiled ExpiringMembershipChartView (an ExpiringMembershipEntity, as in ExpiringMembershipChartView.xaml):
    /// the name scopes and parent values the compiled view hands it, and the item it loads.
    /// </summary>
    public partial class ExpiringMembershipChartView
    {
        internal sealed class ExpiringMembershipItemTemplate : Lanrobex.App.Views.Shared.CompiledTemplateScopes
        {
            /// <summary>
            /// Must be set before LoadDataTemplate runs, because every resource lookup and the
            /// command source go through it.
            /// </summary>
            internal ExpiringMembershipChartView root;

            internal object LoadDataTemplate()
            {
                // Two rows and three columns: the text takes the remaining width, followed by a
                // column 16 wide for the markers and one 60 wide for the remaining-time text.
                var grid = new Grid
                {
                    Style = (Style)root.FindResource("CustomFrameDetailContentStyle"),
                    RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
                    ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(new GridLength(16)), new ColumnDefinition(new GridLength(60)) }
                };

                var clientLabel = new Label { Style = (Style)root.FindResource("MediumLabelStyle") };
                clientLabel.SetBinding(Label.TextProperty, new Binding(nameof(ExpiringMembershipEntity.ClientFullName)));
                grid.Add(clientLabel, 0, 0);

                var membershipLabel = new Label { Style = (Style)root.FindResource("ItemBodySubLabelStyle") };
                membershipLabel.SetBinding(Label.TextProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipName)));
                grid.Add(membershipLabel, 0, 1);

                // Shared by all four visibility bindings: the day ellipse and label follow
                // MembershipEndDate, and the unit ellipse and label follow
                // MembershipRemainingUnitCount.
                var notNullConverter = (IValueConverter)root.FindResource("NotNullToBoolConverter");

                var dayEllipse = new Ellipse { Style = (Style)root.FindResource("EllipseDayStyle") };
                dayEllipse.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipEndDate), converter: notNullConverter));
                grid.Add(dayEllipse, 1, 0);

                var unitEllipse = new Ellipse { Style = (Style)root.FindResource("EllipseUnitStyle") };
                unitEllipse.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipRemainingUnitCount), converter: notNullConverter));
                grid.Add(unitEllipse, 1, 1);

                var dayLabel = new Label { Style = (Style)root.FindResource("ItemBodyMicroLabelStyle") };
                dayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipEndDate), converter: notNullConverter));
                dayLabel.SetBinding(Label.TextProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipEndDate), converter: (IValueConverter)root.FindResource("DateToRemainingDayStringConverter")));
                grid.Add(dayLabel, 2, 0);

                var unitLabel = new Label { Style = (Style)root.FindResource("ItemBodyMicroLabelStyle") };
                unitLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipRemainingUnitCount), converter: notNullConverter));
                unitLabel.SetBinding(Label.TextProperty, new Binding(nameof(ExpiringMembershipEntity.MembershipRemainingUnitCount), converter: (IValueConverter)root.FindResource("IntToRemainingUnitStringConverter")));
                grid.Add(unitLabel, 2, 1);

                var effectsView = new SfEffectsView { Content = grid };
                // The explicit source is root's BindingContext at the time the row is built, so
                // the command comes from the chart's view model rather than from the row's entity.
                // A later change of that context does not reach rows already built.
                effectsView.SetBinding(SfEffectsView.TouchUpCommandProperty, new Binding(nameof(ExpiringMembershipChartViewModel.ExpiredMembershipClickedCommand), source: root.BindingContext));
                // "." passes the row's own entity as the command parameter.
                effectsView.SetBinding(SfEffectsView.TouchUpCommandParameterProperty, new Binding("."));

                return new CustomFrame { Style = (Style)root.FindResource("CustomFrameDetailStyle"), Content = effectsView };
            }
        }

        /// <summary>
        /// A resource of the view, its parents or the application.
        /// </summary>
        internal object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;

            // With no current application, the null-conditional yields null, the comparison with
            // true is false and the method returns null; a key missing from both dictionaries also
            // returns null.
            return Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
        }
    }
}
