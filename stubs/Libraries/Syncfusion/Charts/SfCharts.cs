// Stand-in for Syncfusion.Maui.Charts (not served here): the cartesian and circular charts, their axes, series,
// legend, label styles and behaviours, as the dashboard views build them in C# or name them in XAML.
// No drawing: properties keep their values, collections hold what is added.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Charts
{
    public enum ZoomMode
    {
        X,
        Y,
        XY,
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Months,
        Years,
    }

    public enum EdgeLabelsVisibilityMode
    {
        Default,
        AlwaysVisible,
        Visible,
    }

    /// <summary>Base of the charts.</summary>
    public abstract class ChartBase : View
    {
        public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(ChartBase));
        public static readonly BindableProperty TooltipBehaviorProperty = BindableProperty.Create(nameof(TooltipBehavior), typeof(ChartTooltipBehavior), typeof(ChartBase));

        public ChartLegend Legend { get => (ChartLegend)GetValue(LegendProperty); set => SetValue(LegendProperty, value); }
        public ChartTooltipBehavior TooltipBehavior { get => (ChartTooltipBehavior)GetValue(TooltipBehaviorProperty); set => SetValue(TooltipBehaviorProperty, value); }
    }

    public class SfCartesianChart : ChartBase
    {
        public static readonly BindableProperty SeriesProperty = BindableProperty.Create(nameof(Series), typeof(ChartSeriesCollection), typeof(SfCartesianChart), null,
            defaultValueCreator: _ => new ChartSeriesCollection());
        public static readonly BindableProperty ZoomPanBehaviorProperty = BindableProperty.Create(nameof(ZoomPanBehavior), typeof(ChartZoomPanBehavior), typeof(SfCartesianChart));

        public ChartSeriesCollection Series { get => (ChartSeriesCollection)GetValue(SeriesProperty); set => SetValue(SeriesProperty, value); }
        public ChartZoomPanBehavior ZoomPanBehavior { get => (ChartZoomPanBehavior)GetValue(ZoomPanBehaviorProperty); set => SetValue(ZoomPanBehaviorProperty, value); }
        public ObservableCollection<ChartAxis> XAxes { get; } = new ObservableCollection<ChartAxis>();
        public ObservableCollection<RangeAxisBase> YAxes { get; } = new ObservableCollection<RangeAxisBase>();
    }

    public class SfCircularChart : ChartBase
    {
        public static readonly BindableProperty SeriesProperty = BindableProperty.Create(nameof(Series), typeof(ChartSeriesCollection), typeof(SfCircularChart), null,
            defaultValueCreator: _ => new ChartSeriesCollection());

        public ChartSeriesCollection Series { get => (ChartSeriesCollection)GetValue(SeriesProperty); set => SetValue(SeriesProperty, value); }
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }

    public class ChartLegend : Element
    {
        public static readonly BindableProperty PlacementProperty = BindableProperty.Create(nameof(Placement), typeof(LegendPlacement), typeof(ChartLegend), LegendPlacement.Top);
        /// <summary>
        /// Only stored: tapping a legend item never hides its series here. In Syncfusion's chart,
        /// with this flag set to true, such a tap toggles that series' IsVisible.
        /// </summary>
        public static readonly BindableProperty ToggleSeriesVisibilityProperty = BindableProperty.Create(nameof(ToggleSeriesVisibility), typeof(bool), typeof(ChartLegend), false);

        public LegendPlacement Placement { get => (LegendPlacement)GetValue(PlacementProperty); set => SetValue(PlacementProperty, value); }
        public bool ToggleSeriesVisibility { get => (bool)GetValue(ToggleSeriesVisibilityProperty); set => SetValue(ToggleSeriesVisibilityProperty, value); }
    }

    public abstract class ChartBehavior : BindableObject
    {
    }

    /// <summary>
    /// No tooltip is ever shown here, so a series' EnableTooltip and TooltipTemplate are only
    /// stored; Syncfusion's behavior shows the tooltip of the data point that is tapped.
    /// </summary>
    public class ChartTooltipBehavior : ChartBehavior
    {
    }

    /// <summary>
    /// No pinch, pan or double-tap is handled, so the axes are never zoomed and ZoomMode is only
    /// stored; Syncfusion's behavior zooms and pans the chart along the axes that ZoomMode names.
    /// </summary>
    public class ChartZoomPanBehavior : ChartBehavior
    {
        public static readonly BindableProperty ZoomModeProperty = BindableProperty.Create(nameof(ZoomMode), typeof(ZoomMode), typeof(ChartZoomPanBehavior), ZoomMode.XY);

        public ZoomMode ZoomMode { get => (ZoomMode)GetValue(ZoomModeProperty); set => SetValue(ZoomModeProperty, value); }

        /// <summary>Back to the unzoomed view (nothing is zoomed here).</summary>
        public void ZoomReset()
        {
        }
    }

    public class ChartLabelStyle : Element
    {
        public static readonly BindableProperty LabelFormatProperty = BindableProperty.Create(nameof(LabelFormat), typeof(string), typeof(ChartLabelStyle));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ChartLabelStyle), 12d);

        public string LabelFormat { get => (string)GetValue(LabelFormatProperty); set => SetValue(LabelFormatProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    }

    public class ChartAxisLabelStyle : ChartLabelStyle
    {
    }

    public class ChartDataLabelStyle : ChartLabelStyle
    {
    }

    public class ChartAxisTickStyle : Element
    {
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ChartAxisTickStyle));
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartAxisTickStyle), 1d);

        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public double StrokeWidth { get => (double)GetValue(StrokeWidthProperty); set => SetValue(StrokeWidthProperty, value); }
    }

    public abstract class ChartAxis : Element
    {
        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(nameof(LabelStyle), typeof(ChartAxisLabelStyle), typeof(ChartAxis));
        public static readonly BindableProperty MajorTickStyleProperty = BindableProperty.Create(nameof(MajorTickStyle), typeof(ChartAxisTickStyle), typeof(ChartAxis));
        public static readonly BindableProperty EdgeLabelsVisibilityModeProperty = BindableProperty.Create(nameof(EdgeLabelsVisibilityMode), typeof(EdgeLabelsVisibilityMode), typeof(ChartAxis), EdgeLabelsVisibilityMode.Default);

        public ChartAxisLabelStyle LabelStyle { get => (ChartAxisLabelStyle)GetValue(LabelStyleProperty); set => SetValue(LabelStyleProperty, value); }
        public ChartAxisTickStyle MajorTickStyle { get => (ChartAxisTickStyle)GetValue(MajorTickStyleProperty); set => SetValue(MajorTickStyleProperty, value); }
        public EdgeLabelsVisibilityMode EdgeLabelsVisibilityMode { get => (EdgeLabelsVisibilityMode)GetValue(EdgeLabelsVisibilityModeProperty); set => SetValue(EdgeLabelsVisibilityModeProperty, value); }
    }

    public abstract class RangeAxisBase : ChartAxis
    {
        public static readonly BindableProperty MinorTicksPerIntervalProperty = BindableProperty.Create(nameof(MinorTicksPerInterval), typeof(int), typeof(RangeAxisBase), 0);

        public int MinorTicksPerInterval { get => (int)GetValue(MinorTicksPerIntervalProperty); set => SetValue(MinorTicksPerIntervalProperty, value); }
    }

    public class NumericalAxis : RangeAxisBase
    {
    }

    public class DateTimeAxis : RangeAxisBase
    {
        /// <summary>
        /// Nothing reads Interval or IntervalType, so no labels are placed; with Auto, or an
        /// Interval of 0, Syncfusion's axis works out the interval from the plotted data.
        /// </summary>
        public static readonly BindableProperty IntervalProperty = BindableProperty.Create(nameof(Interval), typeof(double), typeof(DateTimeAxis), 0d);
        public static readonly BindableProperty IntervalTypeProperty = BindableProperty.Create(nameof(IntervalType), typeof(DateTimeIntervalType), typeof(DateTimeAxis), DateTimeIntervalType.Auto);
        /// <summary>
        /// Minimum and Maximum are only stored; where they are null, Syncfusion's axis takes its
        /// range from the data, but here no range is computed at all.
        /// </summary>
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(DateTime?), typeof(DateTimeAxis));
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(DateTime?), typeof(DateTimeAxis));

        public double Interval { get => (double)GetValue(IntervalProperty); set => SetValue(IntervalProperty, value); }
        public DateTimeIntervalType IntervalType { get => (DateTimeIntervalType)GetValue(IntervalTypeProperty); set => SetValue(IntervalTypeProperty, value); }
        public DateTime? Minimum { get => (DateTime?)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public DateTime? Maximum { get => (DateTime?)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
    }

    public class ChartDataLabelSettings : Element
    {
        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(nameof(LabelStyle), typeof(ChartDataLabelStyle), typeof(ChartDataLabelSettings));

        public ChartDataLabelStyle LabelStyle { get => (ChartDataLabelStyle)GetValue(LabelStyleProperty); set => SetValue(LabelStyleProperty, value); }
    }

    public class CircularDataLabelSettings : ChartDataLabelSettings
    {
    }

    public abstract class ChartSeries : Element
    {
        /// <summary>
        /// ItemsSource is only stored: no item is read through XBindingPath or YBindingPath, so a
        /// wrong path or an empty source goes unnoticed here, while Syncfusion reads each item's
        /// values by those paths to plot it.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries));
        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries));
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries), string.Empty);
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartSeries), true);
        public static readonly BindableProperty IsVisibleOnLegendProperty = BindableProperty.Create(nameof(IsVisibleOnLegend), typeof(bool), typeof(ChartSeries), true);
        public static readonly BindableProperty PaletteBrushesProperty = BindableProperty.Create(nameof(PaletteBrushes), typeof(IList<Brush>), typeof(ChartSeries));
        public static readonly BindableProperty FillProperty = BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(ChartSeries));
        public static readonly BindableProperty EnableTooltipProperty = BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty TooltipTemplateProperty = BindableProperty.Create(nameof(TooltipTemplate), typeof(DataTemplate), typeof(ChartSeries));
        public static readonly BindableProperty ShowDataLabelsProperty = BindableProperty.Create(nameof(ShowDataLabels), typeof(bool), typeof(ChartSeries), false);

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string XBindingPath { get => (string)GetValue(XBindingPathProperty); set => SetValue(XBindingPathProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsVisibleOnLegend { get => (bool)GetValue(IsVisibleOnLegendProperty); set => SetValue(IsVisibleOnLegendProperty, value); }
        public IList<Brush> PaletteBrushes { get => (IList<Brush>)GetValue(PaletteBrushesProperty); set => SetValue(PaletteBrushesProperty, value); }
        public Brush Fill { get => (Brush)GetValue(FillProperty); set => SetValue(FillProperty, value); }
        public bool EnableTooltip { get => (bool)GetValue(EnableTooltipProperty); set => SetValue(EnableTooltipProperty, value); }
        public DataTemplate TooltipTemplate { get => (DataTemplate)GetValue(TooltipTemplateProperty); set => SetValue(TooltipTemplateProperty, value); }
        public bool ShowDataLabels { get => (bool)GetValue(ShowDataLabelsProperty); set => SetValue(ShowDataLabelsProperty, value); }
    }

    public abstract class CartesianSeries : ChartSeries
    {
    }

    public abstract class XYDataSeries : CartesianSeries
    {
        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(XYDataSeries));

        public string YBindingPath { get => (string)GetValue(YBindingPathProperty); set => SetValue(YBindingPathProperty, value); }
    }

    public class LineSeries : XYDataSeries
    {
    }

    public abstract class CircularSeries : ChartSeries
    {
        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(CircularSeries));
        public static readonly BindableProperty StartAngleProperty = BindableProperty.Create(nameof(StartAngle), typeof(double), typeof(CircularSeries), 0d);
        public static readonly BindableProperty EndAngleProperty = BindableProperty.Create(nameof(EndAngle), typeof(double), typeof(CircularSeries), 360d);
        public static readonly BindableProperty DataLabelSettingsProperty = BindableProperty.Create(nameof(DataLabelSettings), typeof(CircularDataLabelSettings), typeof(CircularSeries));

        public string YBindingPath { get => (string)GetValue(YBindingPathProperty); set => SetValue(YBindingPathProperty, value); }
        public double StartAngle { get => (double)GetValue(StartAngleProperty); set => SetValue(StartAngleProperty, value); }
        public double EndAngle { get => (double)GetValue(EndAngleProperty); set => SetValue(EndAngleProperty, value); }
        public CircularDataLabelSettings DataLabelSettings { get => (CircularDataLabelSettings)GetValue(DataLabelSettingsProperty); set => SetValue(DataLabelSettingsProperty, value); }
    }

    public class PieSeries : CircularSeries
    {
        /// <summary>
        /// Only stored: tapping a pie segment never pulls it out here, unlike Syncfusion's
        /// PieSeries, which explodes the tapped segment when this is true.
        /// </summary>
        public static readonly BindableProperty ExplodeOnTouchProperty = BindableProperty.Create(nameof(ExplodeOnTouch), typeof(bool), typeof(PieSeries), false);

        public bool ExplodeOnTouch { get => (bool)GetValue(ExplodeOnTouchProperty); set => SetValue(ExplodeOnTouchProperty, value); }
    }
}
