// Stand-in for Microsoft.Maui.Core (MAUI is not served here): value types and enums of the Microsoft.Maui namespace.
using System.ComponentModel;
using System.Globalization;

namespace Microsoft.Maui
{
    [TypeConverter(typeof(ThicknessTypeConverter))]
    public struct Thickness : IEquatable<Thickness>
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double HorizontalThickness => Left + Right;
        public double VerticalThickness => Top + Bottom;
        public bool IsEmpty => Left == 0 && Top == 0 && Right == 0 && Bottom == 0;
        public bool IsNaN => double.IsNaN(Left) && double.IsNaN(Top) && double.IsNaN(Right) && double.IsNaN(Bottom);
        public static Thickness Zero => new Thickness(0);

        public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);
        public static Thickness operator +(Thickness left, double addend) => new Thickness(left.Left + addend, left.Top + addend, left.Right + addend, left.Bottom + addend);
        public static Thickness operator +(Thickness left, Thickness right) => new Thickness(left.Left + right.Left, left.Top + right.Top, left.Right + right.Right, left.Bottom + right.Bottom);
        public static Thickness operator -(Thickness left, double addend) => left + -addend;
        public static bool operator ==(Thickness left, Thickness right) => left.Equals(right);
        public static bool operator !=(Thickness left, Thickness right) => !left.Equals(right);
        public bool Equals(Thickness other) => Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;
        public override bool Equals(object obj) => obj is Thickness t && Equals(t);
        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
        public void Deconstruct(out double left, out double top, out double right, out double bottom) { left = Left; top = Top; right = Right; bottom = Bottom; }
        public override string ToString() => $"{Left},{Top},{Right},{Bottom}";

        internal static Thickness Parse(string text)
        {
            var parts = text.Split(',', ' ').Where(p => p.Length > 0).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return parts.Length switch
            {
                1 => new Thickness(parts[0]),
                2 => new Thickness(parts[0], parts[1]),
                4 => new Thickness(parts[0], parts[1], parts[2], parts[3]),
                _ => throw new FormatException($"Cannot convert \"{text}\" into Thickness"),
            };
        }
    }

    public class ThicknessTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || sourceType == typeof(double);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => value is double d ? new Thickness(d) : Thickness.Parse(value?.ToString() ?? "0");
    }

    [TypeConverter(typeof(CornerRadiusTypeConverter))]
    public struct CornerRadius : IEquatable<CornerRadius>
    {
        public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius) { }
        public CornerRadius(double topLeft, double topRight, double bottomLeft, double bottomRight)
        { TopLeft = topLeft; TopRight = topRight; BottomLeft = bottomLeft; BottomRight = bottomRight; }

        public double TopLeft { get; }
        public double TopRight { get; }
        public double BottomLeft { get; }
        public double BottomRight { get; }

        public static implicit operator CornerRadius(double uniformRadius) => new CornerRadius(uniformRadius);
        public static bool operator ==(CornerRadius left, CornerRadius right) => left.Equals(right);
        public static bool operator !=(CornerRadius left, CornerRadius right) => !left.Equals(right);
        public bool Equals(CornerRadius other) => TopLeft == other.TopLeft && TopRight == other.TopRight && BottomLeft == other.BottomLeft && BottomRight == other.BottomRight;
        public override bool Equals(object obj) => obj is CornerRadius c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(TopLeft, TopRight, BottomLeft, BottomRight);
        public void Deconstruct(out double topLeft, out double topRight, out double bottomLeft, out double bottomRight)
        { topLeft = TopLeft; topRight = TopRight; bottomLeft = BottomLeft; bottomRight = BottomRight; }
    }

    public class CornerRadiusTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var parts = (value?.ToString() ?? "0").Split(',', ' ').Where(p => p.Length > 0).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            // Two or three values here yield a uniform radius taken from the first value, and
            // empty text yields 0. MAUI's CornerRadiusTypeConverter accepts only one or four
            // values and throws otherwise.
            return parts.Length == 4 ? new CornerRadius(parts[0], parts[1], parts[2], parts[3]) : new CornerRadius(parts.Length > 0 ? parts[0] : 0);
        }
    }

    public enum GridUnitType { Absolute, Star, Auto }

    [TypeConverter(typeof(GridLengthTypeConverter))]
    public readonly struct GridLength : IEquatable<GridLength>
    {
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);

        public GridLength(double value) : this(value, GridUnitType.Absolute) { }
        public GridLength(double value, GridUnitType type)
        {
            if (value < 0 || double.IsNaN(value)) throw new ArgumentException("value is less than 0 or is not a number", nameof(value));
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;
        public bool IsAuto => GridUnitType == GridUnitType.Auto;
        public bool IsStar => GridUnitType == GridUnitType.Star;

        public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);
        public static bool operator ==(GridLength left, GridLength right) => left.Equals(right);
        public static bool operator !=(GridLength left, GridLength right) => !left.Equals(right);
        public bool Equals(GridLength other) => GridUnitType == other.GridUnitType && Math.Abs(Value - other.Value) < double.Epsilon;
        public override bool Equals(object obj) => obj is GridLength g && Equals(g);
        public override int GetHashCode() => HashCode.Combine(GridUnitType, Value);
        public override string ToString() => GridUnitType switch { GridUnitType.Auto => "Auto", GridUnitType.Star => $"{Value}*", _ => Value.ToString(CultureInfo.InvariantCulture) };

        internal static GridLength Parse(string text)
        {
            text = text.Trim();
            if (text.Equals("auto", StringComparison.OrdinalIgnoreCase)) return Auto;
            if (text.EndsWith("*"))
            {
                var n = text.TrimEnd('*');
                return new GridLength(n.Length == 0 ? 1 : double.Parse(n, CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            return new GridLength(double.Parse(text, CultureInfo.InvariantCulture));
        }
    }

    public class GridLengthTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => GridLength.Parse(value?.ToString() ?? "Auto");
    }

    public enum TextAlignment { Start, Center, End, Justify }
    public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
    public enum TextTransform { None, Default, Lowercase, Uppercase }
    [Flags] public enum TextDecorations { None = 0, Underline = 1, Strikethrough = 2 }
    public enum ReturnType { Default, Done, Go, Next, Search, Send }
    public enum ClearButtonVisibility { Never, WhileEditing }
    public enum ScrollOrientation { Vertical, Horizontal, Both, Neither }
    public enum ScrollBarVisibility { Default, Always, Never }
    public enum FlowDirection { MatchParent = 0, LeftToRight = 1, RightToLeft = 2 }
    public enum Aspect { AspectFit, AspectFill, Fill, Center }
    public enum FlyoutBehavior { Disabled, Flyout, Locked }
    public enum TextType { Text, Html }
    public enum Visibility { Visible, Hidden, Collapsed }
    public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }
    public enum ScrollToPosition { MakeVisible = 0, Start, Center, End }
    public enum FontSlant { Default, Italic, Oblique }
    public enum FontWeight { Thin = 100, Ultralight = 200, Light = 300, Regular = 400, Medium = 500, Semibold = 600, Bold = 700, Heavy = 800, Black = 900 }

    [Flags]
    public enum KeyboardFlags { None = 0, CapitalizeSentence = 1, Spellcheck = 2, Suggestions = 4, CapitalizeWord = 8, CapitalizeCharacter = 16, CapitalizeNone = 32, All = -1 }

    [TypeConverter(typeof(KeyboardTypeConverter))]
    public class Keyboard
    {
        readonly string name;
        Keyboard(string name) => this.name = name;

        public static Keyboard Plain { get; } = new Keyboard(nameof(Plain));
        public static Keyboard Default { get; } = new Keyboard(nameof(Default));
        public static Keyboard Chat { get; } = new Keyboard(nameof(Chat));
        public static Keyboard Email { get; } = new Keyboard(nameof(Email));
        public static Keyboard Numeric { get; } = new Keyboard(nameof(Numeric));
        public static Keyboard Telephone { get; } = new Keyboard(nameof(Telephone));
        public static Keyboard Text { get; } = new Keyboard(nameof(Text));
        public static Keyboard Url { get; } = new Keyboard(nameof(Url));
        public static Keyboard Date { get; } = new Keyboard(nameof(Date));
        public static Keyboard Time { get; } = new Keyboard(nameof(Time));
        public static Keyboard Password { get; } = new Keyboard(nameof(Password));

        /// <summary>
        /// This stub gives an ordinary Keyboard that keeps the flags only inside its name text, for
        /// example "Custom:Spellcheck". MAUI returns a CustomKeyboard that exposes the flags
        /// through its Flags property.
        /// </summary>
        public static Keyboard Create(KeyboardFlags flags) => new Keyboard("Custom:" + flags);
        public override string ToString() => name;
    }

    public class KeyboardTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => typeof(Keyboard).GetProperty(value?.ToString() ?? "Default")?.GetValue(null) ?? Keyboard.Default;
    }

    public readonly struct Font : IEquatable<Font>
    {
        Font(string family, double size, FontSlant slant, FontWeight weight, bool enableScaling)
        { Family = family; Size = size; Slant = slant; Weight = weight; AutoScalingEnabled = enableScaling; }

        public string Family { get; }
        public double Size { get; }
        public FontSlant Slant { get; }
        public FontWeight Weight { get; }
        public bool AutoScalingEnabled { get; }
        public bool IsDefault => Family == null && Size <= 0 && Slant == FontSlant.Default && Weight == FontWeight.Regular;
        public static Font Default => default;

        public static Font OfSize(string name, double size, FontWeight weight = FontWeight.Regular, FontSlant fontSlant = FontSlant.Default, bool enableScaling = true)
            => new Font(name, size, fontSlant, weight, enableScaling);
        public static Font SystemFontOfSize(double size, FontWeight weight = FontWeight.Regular, FontSlant fontSlant = FontSlant.Default, bool enableScaling = true)
            => new Font(null, size, fontSlant, weight, enableScaling);
        public static Font SystemFontOfWeight(FontWeight weight, FontSlant fontSlant = FontSlant.Default, bool enableScaling = true)
            => new Font(null, 0, fontSlant, weight, enableScaling);
        public Font WithSize(double size) => new Font(Family, size, Slant, Weight, AutoScalingEnabled);
        public Font WithWeight(FontWeight weight) => new Font(Family, Size, Slant, weight, AutoScalingEnabled);
        public Font WithSlant(FontSlant slant) => new Font(Family, Size, slant, Weight, AutoScalingEnabled);

        public bool Equals(Font other) => Family == other.Family && Size == other.Size && Slant == other.Slant && Weight == other.Weight;
        public override bool Equals(object obj) => obj is Font f && Equals(f);
        public override int GetHashCode() => HashCode.Combine(Family, Size, Slant, Weight);
        public static bool operator ==(Font left, Font right) => left.Equals(right);
        public static bool operator !=(Font left, Font right) => !left.Equals(right);
    }
}

namespace Microsoft.Maui.Primitives
{
    public enum LayoutAlignment { Fill, Start, Center, End }
}
