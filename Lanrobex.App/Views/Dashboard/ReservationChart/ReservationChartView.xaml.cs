/*
 * Builds the reservation chart in code: a framed panel holding an interval selector and a
 * two-series line chart bound to the binding context, with a no-data label that shows when HasData
 * is false.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanrobex.App.Converters;
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Charts;

namespace Lanrobex.App.Views.Dashboard.ReservationChart
{
    public partial class ReservationChartView : ContentView
    {
        /// <summary>
        /// The attribute lets the compiler treat both fields as non-null after this call; they are
        /// assigned first because the axis bindings and the chart setup below use them.
        /// </summary>
        [MemberNotNull(nameof(ChartZoomPanBehavior), nameof(dateTimeAxis))]
        private void InitializeComponent()
        {
            ChartZoomPanBehavior = new ChartZoomPanBehavior();
            dateTimeAxis = new DateTimeAxis();

            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.MergedDictionaries.Add(new ResourceDictionaryForCharts());

            object FindResource(string key)
            {
                if (resourceDictionary.TryGetValue(key, out var value) || Resources.TryGetValue(key, out value))
                {
                    return value;
                }
                return Microsoft.Maui.Controls.Application.Current!.Resources[key];
            }

            static BindingBase Translate(string key) =>
                ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null!);

            static Label TooltipHeader(string key)
            {
                var label = new Label
                {
                    FontFamily = "PoppinsDemiBold",
                    FontSize = 12,
                    VerticalTextAlignment = TextAlignment.Center,
                };
                label.SetBinding(Label.TextProperty, Translate(key));
                return label;
            }

            static Label TooltipValue(string path)
            {
                var label = new Label
                {
                    FontFamily = "PoppinsRegular",
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.Center,
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            var boolToColorConverter = new BoolToColorConverter();
            boolToColorConverter.TrueColor = (Color)FindResource("Color_Reservation_Chart");
            boolToColorConverter.FalseColor = (Color)FindResource("Color_NoData_Chart");
            resourceDictionary.Add("FrameColorConverter", boolToColorConverter);
            Resources.Add(resourceDictionary);

            var tooltipTemplate = new DataTemplate(() =>
            {
                var tooltipGrid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition(GridLength.Star),
                        new RowDefinition(GridLength.Star),
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star),
                    },
                    VerticalOptions = LayoutOptions.Start,
                    StyleClass = new List<string> { "TooltipModernGrid" },
                };
                tooltipGrid.Add(TooltipHeader("Generic_Date"), 0, 0);
                tooltipGrid.Add(TooltipValue("Item.XAxisDateString"), 0, 1);
                tooltipGrid.Add(TooltipHeader("Dashboard_Reservation_Tooltip_Type"), 1, 0);
                tooltipGrid.Add(TooltipValue("Series.Label"), 1, 1);
                tooltipGrid.Add(TooltipHeader("Dashboard_Reservation_Tooltip_Number"), 2, 0);
                tooltipGrid.Add(TooltipValue("Item.Count"), 2, 1);

                var tooltipFrame = new Frame
                {
                    CornerRadius = 10,
                    Padding = new Thickness(10, 7, 7, 10),
                    HasShadow = true,
                    StyleClass = new List<string> { "TooltipModernFrame" },
                    Content = new StackLayout { Children = { tooltipGrid } },
                };
                tooltipFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "Color_Overlay_250");
                return tooltipFrame;
            });
            Resources.Add("TooltipTemplate", tooltipTemplate);

            var chartFrameView = new ChartFrameView();
            chartFrameView.SetBinding(ChartFrameView.FrameBackgroundColorProperty, new Binding("HasData", converter: (IValueConverter)FindResource("FrameColorConverter")));
            chartFrameView.SetBinding(ChartFrameView.TitleProperty, Translate("Dashboard_Reservation_Title"));
            chartFrameView.SetBinding(ChartFrameView.DescriptionProperty, Translate("Dashboard_Reservation_Description"));

            var stackLayout = new StackLayout();

            var segmentedControl = new SfSegmentedControl();
            segmentedControl.Style = (Style)FindResource("ChartSegmentedControlStyle");
            segmentedControl.SetBinding(SfSegmentedControl.SelectedIndexProperty, new Binding("SelectedDateIntervalIndex", BindingMode.TwoWay));
            segmentedControl.HorizontalOptions = LayoutOptions.Center;
            segmentedControl.WidthRequest = 300d;
            segmentedControl.SetBinding(SfSegmentedControl.ItemsSourceProperty, "DateIntervalItems");
            segmentedControl.SetBinding(SfSegmentedControl.VisibleSegmentsCountProperty, "DateIntervalItems.Count");
            segmentedControl.SelectionIndicatorSettings = new SelectionIndicatorSettings
            {
                Background = (Brush)FindResource("Color_Reservation_ChartSelected"),
            };
            stackLayout.Children.Add(segmentedControl);

            var chartGrid = new Grid();

            var reservationChart = new SfCartesianChart();
            reservationChart.BackgroundColor = (Color)FindResource("TransparentColor");
            reservationChart.HorizontalOptions = LayoutOptions.FillAndExpand;
            reservationChart.HeightRequest = (double)FindResource("ChartDefaultHeight");
            reservationChart.TooltipBehavior = (ChartTooltipBehavior)FindResource("ChartTooltipBehavior");
            ChartZoomPanBehavior.ZoomMode = ZoomMode.X;
            reservationChart.ZoomPanBehavior = ChartZoomPanBehavior;
            reservationChart.Legend = new ChartLegend
            {
                Placement = Syncfusion.Maui.Core.LegendPlacement.Bottom,
                ToggleSeriesVisibility = true,
            };

            dateTimeAxis.SetBinding(DateTimeAxis.IntervalTypeProperty, new Binding("SelectedDateIntervalEnum", converter: (IValueConverter)FindResource("DateIntervalTypeConverter")));
            dateTimeAxis.SetBinding(DateTimeAxis.IntervalProperty, new Binding("SelectedDateIntervalEnum", converter: (IValueConverter)FindResource("DateIntervalConverter")));
            dateTimeAxis.SetBinding(DateTimeAxis.MinimumProperty, "MinimumDate");
            dateTimeAxis.SetBinding(DateTimeAxis.MaximumProperty, "MaximumDate");
            var axisLabelStyle = new ChartAxisLabelStyle();
            axisLabelStyle.SetBinding(ChartLabelStyle.LabelFormatProperty, "DateTimeFormat");
            dateTimeAxis.LabelStyle = axisLabelStyle;
            reservationChart.XAxes.Add(dateTimeAxis);
            reservationChart.YAxes.Add(new NumericalAxis());

            var canceledSeries = new LineSeries();
            canceledSeries.SetBinding(CartesianSeries.LabelProperty, Translate("Dashboard_Reservation_SerieLabelCanceled"));
            canceledSeries.SetBinding(ChartSeries.ItemsSourceProperty, "SerieCanceledReservations");
            canceledSeries.XBindingPath = "XAxisDate";
            canceledSeries.YBindingPath = "Count";
            canceledSeries.EnableTooltip = true;
            canceledSeries.Fill = (Brush)FindResource("Color_Reservation_SerieCanceled");
            canceledSeries.TooltipTemplate = (DataTemplate)FindResource("TooltipTemplate");
            reservationChart.Series.Add(canceledSeries);

            var activeSeries = new LineSeries();
            activeSeries.SetBinding(CartesianSeries.LabelProperty, Translate("Dashboard_Reservation_SerieLabelActive"));
            activeSeries.SetBinding(ChartSeries.ItemsSourceProperty, "SerieActiveReservations");
            activeSeries.XBindingPath = "XAxisDate";
            activeSeries.YBindingPath = "Count";
            activeSeries.EnableTooltip = true;
            activeSeries.Fill = (Brush)FindResource("Color_Reservation_SerieActive");
            activeSeries.TooltipTemplate = (DataTemplate)FindResource("TooltipTemplate");
            reservationChart.Series.Add(activeSeries);

            chartGrid.Children.Add(reservationChart);

            var noDataLabel = new Label();
            noDataLabel.Style = (Style)FindResource("NoDataLabelStyle");
            noDataLabel.SetBinding(Label.TextProperty, Translate("Generic_NoData"));
            noDataLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasData", converter: (IValueConverter)FindResource("InverseBoolConverter")));
            chartGrid.Children.Add(noDataLabel);

            stackLayout.Children.Add(chartGrid);
            chartFrameView.InnerContent = stackLayout;
            Content = chartFrameView;
        }
    }
}
