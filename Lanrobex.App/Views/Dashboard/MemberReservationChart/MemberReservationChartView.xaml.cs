/*
 * Adjusts a Syncfusion chart's date axis whenever the bound view model reports that the selected
 * date interval has changed. The constructor finds the axis and zoom-pan behavior by name. It then
 * waits for a MemberReservationChartViewModel binding context and subscribes to that view model's
 * DateIntervalChange event. On each raise, zoom is reset and interval-specific tick settings are
 * applied. For month-based axes, it also sets year-month labels and chooses tick visibility from
 * the total point count.
 */
using System.Globalization;
using Lanrobex.App.ViewModels.Dashboard.MemberReservationChart;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Charts;

namespace Lanrobex.App.Views.Dashboard.MemberReservationChart;

public partial class MemberReservationChartView
{

    /// <summary>
    /// Unchecked cast that throws if BindingContext is another type, so it is only read after the
    /// type check in the handler.
    /// </summary>
    private MemberReservationChartViewModel ViewModel => (MemberReservationChartViewModel)BindingContext;
    public MemberReservationChartView()
    {
        InitializeComponent();
        // FindByName yields null when no element has that name in the XAML, hence the nullable
        // locals and later null checks.
        DateTimeAxis? dateTimeAxis = this.FindByName<DateTimeAxis>("dateTimeAxis");
        ChartZoomPanBehavior? chartZoomPanBehavior = this.FindByName<ChartZoomPanBehavior>("ChartZoomPanBehavior");
        
        // The view model is given by the hosting page (BindingContext binding) once the view is built.
        BindingContextChanged += (_, _) =>
        {
            // Any other binding context, including null, is ignored and no handler is attached.
            if (BindingContext is not MemberReservationChartViewModel) return;
            ViewModel.DateIntervalChange += () =>
            {
                if (chartZoomPanBehavior != null)
                {
                    // Clears any zoom or pan so the chart shows the whole new range.
                    chartZoomPanBehavior.ZoomReset();
                }
            
                if(dateTimeAxis is null) return;
                switch (ViewModel.SelectedDateIntervalEnum)
                {
                    // Day keeps whatever IntervalType and Interval were set before, only hiding
                    // major ticks and adding two minor ticks per interval.
                    case DateIntervalEnum.Day:
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Transparent,
                            StrokeWidth = 0
                        };
                        dateTimeAxis.MinorTicksPerInterval = 2;
                        break;
                    case DateIntervalEnum.Month:
                        dateTimeAxis.EdgeLabelsVisibilityMode = EdgeLabelsVisibilityMode.Visible;
                        // Auto lets the chart pick the unit; because it is not Months, the label
                        // and tick block below is skipped for Month.
                        dateTimeAxis.IntervalType = DateTimeIntervalType.Auto;
                        dateTimeAxis.MinorTicksPerInterval = 0;
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Transparent,
                            StrokeWidth = 0,
                        };
                        dateTimeAxis.Interval = 1;
                        break;
                    case DateIntervalEnum.Quarter:
                        dateTimeAxis.EdgeLabelsVisibilityMode = EdgeLabelsVisibilityMode.Visible;
                        dateTimeAxis.IntervalType = DateTimeIntervalType.Months;
                        dateTimeAxis.MinorTicksPerInterval = 0;
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Transparent,
                            StrokeWidth = 0,
                        };
                        // Quarter places one major interval every three months; Year below uses
                        // twelve.
                        dateTimeAxis.Interval = 3;
                        break;
                    case DateIntervalEnum.Year:
                        dateTimeAxis.EdgeLabelsVisibilityMode = EdgeLabelsVisibilityMode.Visible;
                        dateTimeAxis.IntervalType = DateTimeIntervalType.Months;
                        dateTimeAxis.MinorTicksPerInterval = 0;
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Transparent,
                            StrokeWidth = 0,
                        };
                        dateTimeAxis.Interval = 12;
                        break;
                }

                // Quarter and Year set Months here, but Day keeps the previous type, so Day after
                // Quarter still enters this block.
                if (dateTimeAxis.IntervalType == DateTimeIntervalType.Months )
                {
                    dateTimeAxis.LabelStyle = new ChartAxisLabelStyle
                    {
                        LabelFormat = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern,
                    };
                
                    // Points from both series are counted together; 20 inactive plus 15 active
                    // gives 35, above 30, so ticks turn transparent, while 10 plus 10 gives 20 and
                    // shows thin black ticks.
                    var total = ViewModel.SerieInactive.Count + ViewModel.SerieActive.Count;
                
                    if (total > 30)
                    {
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Transparent,
                        };
                    }
                    else
                    {
                        dateTimeAxis.MajorTickStyle = new ChartAxisTickStyle
                        {
                            Stroke = Colors.Black,
                            StrokeWidth = 0.5,
                        };
                    }
                }
            };
        };
    }
}
