/*
 * Builds, in code, the view tree for a reservation chart tooltip: a vertical stack holding a date
 * row and a count row. The root's binding context is set to the bound object's "Item", so plain
 * bindings below read from that item, while the date caption and the interval come from the
 * nearest ancestor binding context of type ReservationChartViewModel. Styles and the converter are
 * looked up by key, first in the owning view's resources and then in the application's.
 */
#nullable disable
using Lanrobex.App.ViewModels.Dashboard.ReservationChart;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.ReservationChart;

public partial class ReservationChartView : ContentView
{
    /// <summary>
    /// Holds only the owning view, which is used solely for resource lookup.
    /// </summary>
    private sealed class TooltipTemplateLoader
    {
        private readonly ReservationChartView _owner;

        internal TooltipTemplateLoader(ReservationChartView owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Each call creates a fresh set of layouts and labels, so the returned tree is never
        /// shared between uses.
        /// </summary>
        internal object LoadDataTemplate()
        {
            StackLayout rootLayout = new StackLayout();
            rootLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
            // Rebinds the whole subtree to the "Item" property, so "PeriodStartDate" and "Count"
            // below resolve against that item.
            rootLayout.SetBinding(BindableObject.BindingContextProperty, new Binding("Item"));

            StackLayout dateLayout = new StackLayout();
            dateLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

            Label tooltipDateLabel = new Label();
            tooltipDateLabel.SetBinding(Label.TextProperty, new Binding("TooltipDateLabel",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ReservationChartViewModel))));
            tooltipDateLabel.Style = FindResource("ChartTooltipLabelStyle") as Style;
            dateLayout.Children.Add(tooltipDateLabel);

            Label periodLabel = new Label();
            periodLabel.Style = FindResource("ChartTooltipLabelStyle") as Style;
            // If the converter key is not found, FindResource returns null and the multi-binding
            // has no converter.
            MultiBinding periodBinding = new MultiBinding
            {
                Converter = FindResource("DateLabelByIntervalMultiConverter") as IMultiValueConverter
            };
            periodBinding.Bindings.Add(new Binding("PeriodStartDate"));
            // The interval comes from the view model rather than the item.
            periodBinding.Bindings.Add(new Binding("SelectedDateIntervalEnum",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ReservationChartViewModel))));
            periodLabel.SetBinding(Label.TextProperty, periodBinding);
            dateLayout.Children.Add(periodLabel);

            rootLayout.Children.Add(dateLayout);

            StackLayout countLayout = new StackLayout();
            countLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

            Label countCaptionLabel = new Label();
            // The extension is asked for a binding with no service provider, so the caption text
            // comes from that localization key.
            BindingBase captionBinding = ((IMarkupExtension<BindingBase>)new TranslateExtension
            {
                Text = "Dashboard_Reservation_TooltipCount"
            }).ProvideValue(null);
            countCaptionLabel.SetBinding(Label.TextProperty, captionBinding);
            countCaptionLabel.Style = FindResource("ChartTooltipLabelStyle") as Style;
            countLayout.Children.Add(countCaptionLabel);

            Label countLabel = new Label();
            countLabel.SetBinding(Label.TextProperty, new Binding("Count"));
            countLabel.Style = FindResource("ChartTooltipLabelStyle") as Style;
            countLayout.Children.Add(countLabel);

            rootLayout.Children.Add(countLayout);
            return rootLayout;
        }

        /// <summary>
        /// The owner's resources take priority over the application's, and null is returned when
        /// neither has the key. A style cast from null stays null, which leaves the label unstyled.
        /// </summary>
        private object FindResource(string key)
        {
            if (_owner != null && _owner.Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
