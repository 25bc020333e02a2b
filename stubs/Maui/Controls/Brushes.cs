// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): brushes, shadows and shapes (values kept, nothing drawn).
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Graphics
{
    // In MAUI this interface lives in Microsoft.Maui.Core (the Graphics package does not carry it).
    public interface IShape
    {
        PathF PathForBounds(Rect bounds);
    }
}

namespace Microsoft.Maui.Controls
{
    [System.ComponentModel.TypeConverter(typeof(BrushTypeConverter))]
    public abstract class Brush : Element
    {
        /// <summary>
        /// Each access here builds a new SolidColorBrush whose Color can still be changed, so two
        /// reads of the same member give different objects. MAUI hands back one cached immutable
        /// brush, and setting its Color throws.
        /// </summary>
        public static Brush Default => new SolidColorBrush(null);
        public static SolidColorBrush Transparent => new SolidColorBrush(Colors.Transparent);
        public static SolidColorBrush Black => new SolidColorBrush(Colors.Black);
        public static SolidColorBrush White => new SolidColorBrush(Colors.White);
        public static SolidColorBrush Red => new SolidColorBrush(Colors.Red);
        public static SolidColorBrush Green => new SolidColorBrush(Colors.Green);
        public static SolidColorBrush Blue => new SolidColorBrush(Colors.Blue);
        public static SolidColorBrush Gray => new SolidColorBrush(Colors.Gray);
        public static SolidColorBrush LightGray => new SolidColorBrush(Colors.LightGray);
        public static SolidColorBrush DarkGray => new SolidColorBrush(Colors.DarkGray);
        public static SolidColorBrush Orange => new SolidColorBrush(Colors.Orange);
        public static SolidColorBrush Yellow => new SolidColorBrush(Colors.Yellow);

        public abstract bool IsEmpty { get; }
        public static bool IsNullOrEmpty(Brush brush) => brush == null || brush.IsEmpty;

        public static implicit operator Brush(Color color) => new SolidColorBrush(color);
    }

    public class BrushTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || sourceType == typeof(Color);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is Color c) return new SolidColorBrush(c);
            // Anything other than a Color is turned into a string and read as a single color.
            // MAUI's converter also reads linear-gradient and radial-gradient strings and gives
            // gradient brushes for them; this stub does not.
            return new SolidColorBrush(Color.Parse(value?.ToString()));
        }
    }

    public class SolidColorBrush : Brush
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SolidColorBrush), null);
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) => Color = color;
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public override bool IsEmpty => Color == null;
        public override bool Equals(object obj) => obj is SolidColorBrush other && Equals(Color, other.Color);
        public override int GetHashCode() => Color?.GetHashCode() ?? 0;
    }

    public class GradientStop : Element
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(GradientStop), null);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(float), typeof(GradientStop), 0f);
        public GradientStop() { }
        public GradientStop(Color color, float offset) { Color = color; Offset = offset; }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public float Offset { get => (float)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public class GradientStopCollection : ObservableCollection<GradientStop> { }

    [ContentProperty(nameof(GradientStops))]
    public abstract class GradientBrush : Brush
    {
        public static readonly BindableProperty GradientStopsProperty = BindableProperty.Create(nameof(GradientStops), typeof(GradientStopCollection), typeof(GradientBrush), null,
            defaultValueCreator: b => new GradientStopCollection());
        public GradientStopCollection GradientStops { get => (GradientStopCollection)GetValue(GradientStopsProperty); set => SetValue(GradientStopsProperty, value); }
        public override bool IsEmpty => GradientStops == null || GradientStops.Count == 0;
    }

    public class LinearGradientBrush : GradientBrush
    {
        public static readonly BindableProperty StartPointProperty = BindableProperty.Create(nameof(StartPoint), typeof(Point), typeof(LinearGradientBrush), new Point(0, 0));
        public static readonly BindableProperty EndPointProperty = BindableProperty.Create(nameof(EndPoint), typeof(Point), typeof(LinearGradientBrush), new Point(1, 1));
        public LinearGradientBrush() { }
        public LinearGradientBrush(GradientStopCollection gradientStops) => GradientStops = gradientStops;
        public LinearGradientBrush(GradientStopCollection gradientStops, Point startPoint, Point endPoint) { GradientStops = gradientStops; StartPoint = startPoint; EndPoint = endPoint; }
        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public Point EndPoint { get => (Point)GetValue(EndPointProperty); set => SetValue(EndPointProperty, value); }
    }

    public class RadialGradientBrush : GradientBrush
    {
        public static readonly BindableProperty CenterProperty = BindableProperty.Create(nameof(Center), typeof(Point), typeof(RadialGradientBrush), new Point(0.5, 0.5));
        public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(double), typeof(RadialGradientBrush), 0.5d);
        public RadialGradientBrush() { }
        public RadialGradientBrush(GradientStopCollection gradientStops) => GradientStops = gradientStops;
        public Point Center { get => (Point)GetValue(CenterProperty); set => SetValue(CenterProperty, value); }
        public double Radius { get => (double)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
    }

    public class Shadow : Element, IShadow
    {
        public static readonly BindableProperty BrushProperty = BindableProperty.Create(nameof(Brush), typeof(Brush), typeof(Shadow), null);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(Point), typeof(Shadow), default(Point));
        public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(float), typeof(Shadow), 10f);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(float), typeof(Shadow), 1f);
        public Brush Brush { get => (Brush)GetValue(BrushProperty); set => SetValue(BrushProperty, value); }
        public Point Offset { get => (Point)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
        public float Radius { get => (float)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
        public float Opacity { get => (float)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
    }

    [System.ComponentModel.TypeConverter(typeof(DoubleCollectionConverter))]
    public sealed class DoubleCollection : ObservableCollection<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(double[] values) { foreach (var v in values) Add(v); }
        public static implicit operator DoubleCollection(double[] d) => new DoubleCollection(d);
        public static implicit operator DoubleCollection(float[] f) => new DoubleCollection(f.Select(x => (double)x).ToArray());
    }

    public class DoubleCollectionConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            => new DoubleCollection(value.ToString().Split(',', ' ').Where(s => s.Length > 0).Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
    }
}

namespace Microsoft.Maui.Controls.Shapes
{
    public enum PenLineCap { Flat, Square, Round }
    public enum PenLineJoin { Miter, Bevel, Round }
    public enum FillRule { EvenOdd, Nonzero }
    public enum SweepDirection { CounterClockwise, Clockwise }

    public abstract class Shape : View, IShapeView, IShape
    {
        public static readonly BindableProperty FillProperty = BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(Shape), null);
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(Shape), null);
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(Shape), 1d);
        public static readonly BindableProperty StrokeDashArrayProperty = BindableProperty.Create(nameof(StrokeDashArray), typeof(DoubleCollection), typeof(Shape), null);
        public static readonly BindableProperty StrokeDashOffsetProperty = BindableProperty.Create(nameof(StrokeDashOffset), typeof(double), typeof(Shape), 0d);
        public static readonly BindableProperty StrokeLineCapProperty = BindableProperty.Create(nameof(StrokeLineCap), typeof(PenLineCap), typeof(Shape), PenLineCap.Flat);
        public static readonly BindableProperty StrokeLineJoinProperty = BindableProperty.Create(nameof(StrokeLineJoin), typeof(PenLineJoin), typeof(Shape), PenLineJoin.Miter);
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Stretch), typeof(Shape), Stretch.None);

        public Brush Fill { get => (Brush)GetValue(FillProperty); set => SetValue(FillProperty, value); }
        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public double StrokeThickness { get => (double)GetValue(StrokeThicknessProperty); set => SetValue(StrokeThicknessProperty, value); }
        public DoubleCollection StrokeDashArray { get => (DoubleCollection)GetValue(StrokeDashArrayProperty); set => SetValue(StrokeDashArrayProperty, value); }
        public double StrokeDashOffset { get => (double)GetValue(StrokeDashOffsetProperty); set => SetValue(StrokeDashOffsetProperty, value); }
        public PenLineCap StrokeLineCap { get => (PenLineCap)GetValue(StrokeLineCapProperty); set => SetValue(StrokeLineCapProperty, value); }
        public PenLineJoin StrokeLineJoin { get => (PenLineJoin)GetValue(StrokeLineJoinProperty); set => SetValue(StrokeLineJoinProperty, value); }
        public Stretch Aspect { get => (Stretch)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }

        /// <summary>
        /// The path is always empty here, and no shape in this stub overrides this method, so every
        /// shape has an empty outline. In MAUI each shape builds its own outline.
        /// </summary>
        public virtual PathF GetPath() => new PathF();
        /// <summary>
        /// The bounds are ignored and the empty path is returned as is. MAUI fits the shape's path
        /// into the bounds according to Aspect.
        /// </summary>
        public PathF PathForBounds(Rect bounds) => GetPath();
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public class Ellipse : Shape { }

    public class Rectangle : Shape
    {
        public static readonly BindableProperty RadiusXProperty = BindableProperty.Create(nameof(RadiusX), typeof(double), typeof(Rectangle), 0d);
        public static readonly BindableProperty RadiusYProperty = BindableProperty.Create(nameof(RadiusY), typeof(double), typeof(Rectangle), 0d);
        public double RadiusX { get => (double)GetValue(RadiusXProperty); set => SetValue(RadiusXProperty, value); }
        public double RadiusY { get => (double)GetValue(RadiusYProperty); set => SetValue(RadiusYProperty, value); }
    }

    public class RoundRectangle : Shape
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(RoundRectangle), new CornerRadius());
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }

    public class Line : Shape
    {
        public static readonly BindableProperty X1Property = BindableProperty.Create(nameof(X1), typeof(double), typeof(Line), 0d);
        public static readonly BindableProperty Y1Property = BindableProperty.Create(nameof(Y1), typeof(double), typeof(Line), 0d);
        public static readonly BindableProperty X2Property = BindableProperty.Create(nameof(X2), typeof(double), typeof(Line), 0d);
        public static readonly BindableProperty Y2Property = BindableProperty.Create(nameof(Y2), typeof(double), typeof(Line), 0d);
        public Line() { }
        public Line(double x1, double y1, double x2, double y2) { X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; }
        public double X1 { get => (double)GetValue(X1Property); set => SetValue(X1Property, value); }
        public double Y1 { get => (double)GetValue(Y1Property); set => SetValue(Y1Property, value); }
        public double X2 { get => (double)GetValue(X2Property); set => SetValue(X2Property, value); }
        public double Y2 { get => (double)GetValue(Y2Property); set => SetValue(Y2Property, value); }
    }

    public sealed class PointCollection : ObservableCollection<Point> { }

    public class Polygon : Shape
    {
        public static readonly BindableProperty PointsProperty = BindableProperty.Create(nameof(Points), typeof(PointCollection), typeof(Polygon), null, defaultValueCreator: b => new PointCollection());
        public PointCollection Points { get => (PointCollection)GetValue(PointsProperty); set => SetValue(PointsProperty, value); }
    }

    public class Polyline : Shape
    {
        public static readonly BindableProperty PointsProperty = BindableProperty.Create(nameof(Points), typeof(PointCollection), typeof(Polyline), null, defaultValueCreator: b => new PointCollection());
        public PointCollection Points { get => (PointCollection)GetValue(PointsProperty); set => SetValue(PointsProperty, value); }
    }

    public class Path : Shape
    {
        public static readonly BindableProperty DataProperty = BindableProperty.Create(nameof(Data), typeof(Geometry), typeof(Path), null);
        public Path() { }
        public Path(Geometry data) => Data = data;
        public Geometry Data { get => (Geometry)GetValue(DataProperty); set => SetValue(DataProperty, value); }
    }

    [System.ComponentModel.TypeConverter(typeof(PathGeometryConverter))]
    public abstract class Geometry : BindableObject
    {
        /// <summary>
        /// Every geometry here has an empty AppendPath, so nothing is ever added to the path.
        /// MAUI's geometries append their outline.
        /// </summary>
        public abstract void AppendPath(PathF path);
    }

    public class PathGeometryConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            => new PathGeometry { Data = value?.ToString() };
    }

    public sealed class EllipseGeometry : Geometry
    {
        public EllipseGeometry() { }
        public EllipseGeometry(Point center, double radiusX, double radiusY) { Center = center; RadiusX = radiusX; RadiusY = radiusY; }
        /// <summary>
        /// These are plain auto-properties here, as on the other geometries, figures and segments
        /// below. In MAUI they are bindable properties, so bindings, styles and property-change
        /// notifications on them do nothing in this stub.
        /// </summary>
        public Point Center { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public override void AppendPath(PathF path) { }
    }

    public sealed class RectangleGeometry : Geometry
    {
        public RectangleGeometry() { }
        public RectangleGeometry(Rect rect) => Rect = rect;
        public Rect Rect { get; set; }
        public override void AppendPath(PathF path) { }
    }

    public sealed class RoundRectangleGeometry : Geometry
    {
        public RoundRectangleGeometry() { }
        public RoundRectangleGeometry(CornerRadius cornerRadius, Rect rect) { CornerRadius = cornerRadius; Rect = rect; }
        public Rect Rect { get; set; }
        public CornerRadius CornerRadius { get; set; }
        public override void AppendPath(PathF path) { }
    }

    public sealed class LineGeometry : Geometry
    {
        public LineGeometry() { }
        public LineGeometry(Point startPoint, Point endPoint) { StartPoint = startPoint; EndPoint = endPoint; }
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public override void AppendPath(PathF path) { }
    }

    [ContentProperty(nameof(Children))]
    public sealed class GeometryGroup : Geometry
    {
        public IList<Geometry> Children { get; } = new List<Geometry>();
        public FillRule FillRule { get; set; }
        public override void AppendPath(PathF path) { }
    }

    [ContentProperty(nameof(Figures))]
    public sealed class PathGeometry : Geometry
    {
        public PathGeometry() { }
        public PathGeometry(PathFigureCollection figures) => Figures = figures;
        public PathFigureCollection Figures { get; set; } = new PathFigureCollection();
        public FillRule FillRule { get; set; }
        internal string Data { get; set; }
        public override void AppendPath(PathF path) { }
    }

    public sealed class PathFigureCollection : ObservableCollection<PathFigure> { }

    [ContentProperty(nameof(Segments))]
    public sealed class PathFigure : BindableObject
    {
        public PathSegmentCollection Segments { get; set; } = new PathSegmentCollection();
        public Point StartPoint { get; set; }
        public bool IsClosed { get; set; }
        public bool IsFilled { get; set; } = true;
    }

    public sealed class PathSegmentCollection : ObservableCollection<PathSegment> { }
    public abstract class PathSegment : BindableObject { }

    public sealed class LineSegment : PathSegment
    {
        public LineSegment() { }
        public LineSegment(Point point) => Point = point;
        public Point Point { get; set; }
    }

    public sealed class ArcSegment : PathSegment
    {
        public Point Point { get; set; }
        public Size Size { get; set; }
        public double RotationAngle { get; set; }
        public SweepDirection SweepDirection { get; set; }
        public bool IsLargeArc { get; set; }
    }

    public sealed class BezierSegment : PathSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
        public Point Point3 { get; set; }
    }

    public sealed class QuadraticBezierSegment : PathSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
    }
}
