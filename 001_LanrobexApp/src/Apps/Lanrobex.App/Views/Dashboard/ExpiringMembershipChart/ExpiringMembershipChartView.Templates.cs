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
        internal sealed class jt
        {
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope0;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope1;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope2;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope3;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope4;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope5;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope6;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope7;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope8;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope9;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope10;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope11;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope12;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope13;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope14;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope15;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope16;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope17;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope18;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope19;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope20;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope21;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope22;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope23;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope24;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope25;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope26;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope27;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope28;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope29;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope30;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope31;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope32;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope33;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope34;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope35;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope36;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope37;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope38;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope39;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope40;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope41;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope42;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope43;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope44;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope45;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope46;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope47;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope48;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope49;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope50;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope51;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope52;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope53;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope54;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope55;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope56;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope57;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope58;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope59;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope60;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope61;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope62;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope63;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope64;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope65;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope66;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope67;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope68;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope69;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope70;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope71;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope72;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope73;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope74;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope75;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope76;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope77;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope78;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope79;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope80;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope81;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope82;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope83;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope84;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope85;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope86;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope87;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope88;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope89;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope90;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope91;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope92;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope93;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope94;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope95;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope96;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope97;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope98;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope99;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope100;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope101;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope102;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope103;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope104;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope105;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope106;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope107;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope108;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope109;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope110;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope111;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope112;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope113;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope114;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope115;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope116;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope117;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope118;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope119;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope120;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope121;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope122;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope123;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope124;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope125;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope126;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope127;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope128;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope129;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope130;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope131;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope132;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope133;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope134;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope135;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope136;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope137;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope138;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope139;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope140;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope141;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope142;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope143;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope144;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope145;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope146;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope147;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope148;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope149;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope150;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope151;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope152;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope153;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope154;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope155;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope156;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope157;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope158;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope159;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope160;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope161;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope162;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope163;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope164;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope165;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope166;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope167;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope168;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope169;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope170;
            internal global::Microsoft.Maui.Controls.Internals.INameScope _scope171;
            internal object[] parentValues;
            internal ExpiringMembershipChartView root;

            internal object LoadDataTemplate()
            {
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
                effectsView.SetBinding(SfEffectsView.TouchUpCommandProperty, new Binding(nameof(ExpiringMembershipChartViewModel.ExpiredMembershipClickedCommand), source: root.BindingContext));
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

            return Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
        }
    }
}
