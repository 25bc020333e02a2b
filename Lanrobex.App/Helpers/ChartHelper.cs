/*
 * Supplies a dash pattern for chart strokes, alternating dashes of 5 and gaps of 6, built as a new
 * collection on every read.
 */
using Microsoft.Maui.Controls.Shapes;
using OneOf.Types;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Helpers;

public static class ChartHelper
{
    public static DoubleCollection DefaultStrokeDashArray
    {
        get
        {
            var collection = new DoubleCollection();
            collection.Add(5);
            collection.Add(6);
            return collection;
        }
    }
}
