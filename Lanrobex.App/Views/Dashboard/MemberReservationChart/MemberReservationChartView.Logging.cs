/*
 * Builds the member reservation chart view and a tooltip template for its data points. The
 * constructor resolves a logger from the app host, then builds the XAML layout and logs the page
 * load, tracing any exception instead of letting it escape. The tooltip template gets its label
 * style and converter through FindResource, which checks the view's resources before the
 * application's. Each tooltip row binds either to the hovered item or, through an ancestor lookup,
 * to the chart's view model.
 */
using Lanrobex.App.ViewModels.Dashboard.MemberReservationChart;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.Application.Log;
using Lanrobex.Application.UseCases.Dashboard.GetMemberReservationChart;
using LocalizationResourceManager.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.MemberReservationChart;

public partial class MemberReservationChartView : ContentView
{
    /// <summary>
    /// Null when the binding context is missing or of another type.
    /// </summary>
    private MemberReservationChartViewModel ViewModel
        => BindingContext as MemberReservationChartViewModel;

    public MemberReservationChartView()
    {
        // Resolved outside the try block, so a missing logger registration throws from the
        // constructor instead of being traced.
        var logger = MauiProgram.AppHost.Services
            .GetRequiredService<ILanrobexLogger>();
        try
        {
            InitializeComponent();
            LogPageLoaded(nameof(MemberReservationChartView));
        }
        catch (Exception ex)
        {
            logger.TraceException(ex);
        }
    }

    private DataTemplate CreateTooltipTemplate()
    {
        return new DataTemplate(() =>
        {
            // The template root's binding context is the hovered item, so view-model values need a
            // lookup for the nearest ancestor binding context of this type.
            var viewModelSource = new RelativeBindingSource(
                RelativeBindingSourceMode.FindAncestorBindingContext,
                typeof(MemberReservationChartViewModel));
            var labelStyle = FindResource("ChartTooltipLabelStyle") as Style;

            var dateCaptionLabel = new Label { Style = labelStyle };
            dateCaptionLabel.SetBinding(Label.TextProperty,
                new Binding("TooltipDateLabel", source: viewModelSource));

            var dateValueLabel = new Label { Style = labelStyle };
            // Combines the item's period start with the view model's selected interval, so the
            // converter can format the date for that interval.
            dateValueLabel.SetBinding(Label.TextProperty, new MultiBinding
            {
                Converter = FindResource("DateLabelByIntervalMultiConverter") as IMultiValueConverter,
                Bindings =
                {
                    new Binding("PeriodStartDate"),
                    new Binding("SelectedDateIntervalEnum", source: viewModelSource)
                }
            });

            var dateRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { dateCaptionLabel, dateValueLabel }
            };

            var countCaptionLabel = new Label { Style = labelStyle };
            countCaptionLabel.SetBinding(Label.TextProperty,
                ((IMarkupExtension<BindingBase>)new TranslateExtension
                {
                    Text = "Dashboard_MemberReservation_TooltipCount"
                }).ProvideValue(null));

            var countValueLabel = new Label { Style = labelStyle };
            countValueLabel.SetBinding(Label.TextProperty, "Count");

            var countRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { countCaptionLabel, countValueLabel }
            };

            var root = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { dateRow, countRow }
            };
            // Rebinds the tree to the tooltip's Item, so the plain paths PeriodStartDate and Count
            // resolve against the data point.
            root.SetBinding(BindableObject.BindingContextProperty, "Item");
            return root;
        });
    }

    /// <summary>
    /// Returns null when neither dictionary has the key, which leaves the casted style or converter
    /// null too.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        var application = Microsoft.Maui.Controls.Application.Current;
        if (application != null && application.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
