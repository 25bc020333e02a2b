using Lanrobex.App.Helpers;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace Lanrobex.App.Controls;

/// <summary>
/// A canvas that draws a hatched pattern.
/// </summary>
public class HatchedCanvasView : SKCanvasView
{
    /// <summary>
    /// Defines the bindable property for the lines color.
    /// </summary>
    public static readonly BindableProperty LinesColorProperty =
        BindableProperty.Create(nameof(LinesColor), typeof(SkiaSharp.SKColor), typeof(HatchedCanvasView), SkiaSharp.SKColors.Black, BindingMode.OneWay);

    /// <summary>
    /// Defines the bindable property for the stroke width.
    /// </summary>
    public static readonly BindableProperty StrokeWidthProperty =
        BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(HatchedCanvasView), 2f, BindingMode.OneWay);

    /// <summary>
    /// Defines the bindable property for the hatch size.
    /// </summary>
    public static readonly BindableProperty HatchSizeProperty =
        BindableProperty.Create(nameof(HatchSize), typeof(int), typeof(HatchedCanvasView), 10, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the color of the hatch lines.
    /// </summary>
    public SkiaSharp.SKColor LinesColor
    {
        get => (SkiaSharp.SKColor)GetValue(LinesColorProperty);
        set => SetValue(LinesColorProperty, value);
    }

    /// <summary>
    /// Gets or sets the thickness of the hatch lines.
    /// </summary>
    public float StrokeWidth
    {
        get => (float)GetValue(StrokeWidthProperty);
        set => SetValue(StrokeWidthProperty, value);
    }

    /// <summary>
    /// Gets or sets the number of pixels between each hatch line.
    /// </summary>
    public int HatchSize
    {
        get => (int)GetValue(HatchSizeProperty);
        set => SetValue(HatchSizeProperty, value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HatchedCanvasView"/> class.
    /// </summary>
    public HatchedCanvasView()
    {
        // Gray until changed; OnPaintSurface clears the canvas with this colour.
        BackgroundColor = Colors.Gray;
    }

    /// <inheritdoc />
    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        base.OnPaintSurface(e);

        var info = e.Info;
        var surface = e.Surface;
        var canvas = surface.Canvas;

        canvas.Clear(ColorHelper.ConvertToSKColor(BackgroundColor));

        var paint = new SkiaSharp.SKPaint
        {
            Color = LinesColor,
            StrokeWidth = StrokeWidth,
        };

        // HatchSize must be above 0. With 0 or less, step never reaches Width and the loop does
        // not end.
        var lineSpacing = HatchSize;
        // Starts at -Height so the diagonal lines also cover the bottom-left corner. Example:
        // width 100, height 50, spacing 10 gives starts -50, -40 … 90, which is 15 lines.
        var step = -info.Height;

        while (step < info.Width)
        {
            // Each line drops Height in y while moving Height in x, so it runs at 45°. All sizes
            // are in pixels of the surface.
            canvas.DrawLine(step, 0, step + info.Height, info.Height, paint);
            step += lineSpacing;
        }
    }
}
