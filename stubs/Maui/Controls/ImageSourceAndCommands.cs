// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): ImageSource kinds (they keep the file/uri/stream factory),
// Command/Command<T> (execute and raise CanExecuteChanged), animations (they set the final value at once) and Easing.
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    [System.ComponentModel.TypeConverter(typeof(ImageSourceConverter))]
    public abstract class ImageSource : Element, IImageSource
    {
        public virtual bool IsEmpty => false;

        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static ImageSource FromUri(Uri uri)
        {
            if (uri != null && !uri.IsAbsoluteUri) throw new ArgumentException("uri is relative");
            return new UriImageSource { Uri = uri };
        }
        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Stream = ct => Task.FromResult(stream()) };
        public static ImageSource FromStream(Func<CancellationToken, Task<Stream>> stream) => new StreamImageSource { Stream = stream };
        public static ImageSource FromResource(string resource, Assembly sourceAssembly = null)
        {
            sourceAssembly ??= Assembly.GetCallingAssembly();
            return FromStream(() => sourceAssembly.GetManifestResourceStream(resource));
        }
        public static ImageSource FromResource(string resource, Type resolvingType) => FromResource(resource, resolvingType.Assembly);

        public static implicit operator ImageSource(string source)
            => Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? FromUri(uri) : FromFile(source);
        public static implicit operator ImageSource(Uri uri)
        {
            if (uri == null) return null;
            if (!uri.IsAbsoluteUri) throw new ArgumentException("uri is relative");
            return FromUri(uri);
        }

        public virtual Task<bool> Cancel() => Task.FromResult(false);
        protected void OnSourceChanged() => SourceChanged?.Invoke(this, EventArgs.Empty);
        internal event EventHandler SourceChanged;
    }

    public class ImageSourceConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || sourceType == typeof(Uri);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            => value is Uri u ? (ImageSource)u : (ImageSource)value?.ToString();
    }

    [System.ComponentModel.TypeConverter(typeof(FileImageSourceConverter))]
    public sealed class FileImageSource : ImageSource
    {
        public static readonly BindableProperty FileProperty = BP.Create<string>(nameof(File), typeof(FileImageSource));
        public string File { get => (string)GetValue(FileProperty); set => SetValue(FileProperty, value); }
        public override bool IsEmpty => string.IsNullOrEmpty(File);
        public static implicit operator FileImageSource(string file) => (FileImageSource)FromFile(file);
        public static implicit operator string(FileImageSource file) => file?.File;
        public override string ToString() => $"File: {File}";
    }

    public class FileImageSourceConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) => (FileImageSource)value?.ToString();
    }

    public sealed class UriImageSource : ImageSource
    {
        public static readonly BindableProperty UriProperty = BP.Create<Uri>(nameof(Uri), typeof(UriImageSource));
        public static readonly BindableProperty CacheValidityProperty = BP.Create<TimeSpan>(nameof(CacheValidity), typeof(UriImageSource), TimeSpan.FromDays(1));
        public static readonly BindableProperty CachingEnabledProperty = BP.Create<bool>(nameof(CachingEnabled), typeof(UriImageSource), true);
        public Uri Uri { get => (Uri)GetValue(UriProperty); set => SetValue(UriProperty, value); }
        public TimeSpan CacheValidity { get => (TimeSpan)GetValue(CacheValidityProperty); set => SetValue(CacheValidityProperty, value); }
        public bool CachingEnabled { get => (bool)GetValue(CachingEnabledProperty); set => SetValue(CachingEnabledProperty, value); }
        public override bool IsEmpty => Uri == null;
        public override string ToString() => $"Uri: {Uri}";
    }

    public class StreamImageSource : ImageSource
    {
        public static readonly BindableProperty StreamProperty = BP.Create<Func<CancellationToken, Task<Stream>>>(nameof(Stream), typeof(StreamImageSource));
        public virtual Func<CancellationToken, Task<Stream>> Stream { get => (Func<CancellationToken, Task<Stream>>)GetValue(StreamProperty); set => SetValue(StreamProperty, value); }
        public override bool IsEmpty => Stream == null;
    }

    public class FontImageSource : ImageSource
    {
        public static readonly BindableProperty ColorProperty = BP.Create<Color>(nameof(Color), typeof(FontImageSource));
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(FontImageSource));
        public static readonly BindableProperty GlyphProperty = BP.Create<string>(nameof(Glyph), typeof(FontImageSource));
        public static readonly BindableProperty SizeProperty = BP.Create<double>(nameof(Size), typeof(FontImageSource), 30d);
        public static readonly BindableProperty FontAutoScalingEnabledProperty = BP.Create<bool>(nameof(FontAutoScalingEnabled), typeof(FontImageSource), true);
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public string Glyph { get => (string)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double Size { get => (double)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
        public bool FontAutoScalingEnabled { get => (bool)GetValue(FontAutoScalingEnabledProperty); set => SetValue(FontAutoScalingEnabledProperty, value); }
        public override bool IsEmpty => string.IsNullOrEmpty(Glyph);
    }

    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public Command(Action<object> execute) => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        public Command(Action execute) : this(o => execute()) { if (execute == null) throw new ArgumentNullException(nameof(execute)); }
        public Command(Action<object> execute, Func<object, bool> canExecute) : this(execute) => this.canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        public Command(Action execute, Func<bool> canExecute) : this(o => execute(), o => canExecute())
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
            if (canExecute == null) throw new ArgumentNullException(nameof(canExecute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);
        public void Execute(object parameter) => execute(parameter);
        public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public sealed class Command<T> : Command
    {
        public Command(Action<T> execute) : base(o => { if (IsValidParameter(o)) execute((T)o); }) { if (execute == null) throw new ArgumentNullException(nameof(execute)); }
        public Command(Action<T> execute, Func<T, bool> canExecute)
            : base(o => { if (IsValidParameter(o)) execute((T)o); }, o => IsValidParameter(o) && canExecute((T)o))
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
            if (canExecute == null) throw new ArgumentNullException(nameof(canExecute));
        }

        static bool IsValidParameter(object o)
        {
            if (o != null) return o is T;
            var t = typeof(T);
            return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
        }
    }

    public interface IAnimatable
    {
        void BatchBegin();
        void BatchCommit();
    }

    public partial class VisualElement : IAnimatable { }

    /// <summary>Animations end at once: the final value is set and the task completes (nothing is drawn here).</summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Each of these returns true, which in MAUI means the animation was cancelled. In MAUI the
        /// task ends with false once the value is reached over the given length. Here length and
        /// easing are ignored.
        /// </summary>
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null) { view.Opacity = opacity; return Task.FromResult(true); }
        public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250, Easing easing = null) { view.TranslationX = x; view.TranslationY = y; return Task.FromResult(true); }
        public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null) { view.Scale = scale; return Task.FromResult(true); }
        public static Task<bool> ScaleXTo(this VisualElement view, double scale, uint length = 250, Easing easing = null) { view.ScaleX = scale; return Task.FromResult(true); }
        public static Task<bool> ScaleYTo(this VisualElement view, double scale, uint length = 250, Easing easing = null) { view.ScaleY = scale; return Task.FromResult(true); }
        public static Task<bool> RelScaleTo(this VisualElement view, double dscale, uint length = 250, Easing easing = null) { view.Scale += dscale; return Task.FromResult(true); }
        public static Task<bool> RotateTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null) { view.Rotation = rotation; return Task.FromResult(true); }
        public static Task<bool> RelRotateTo(this VisualElement view, double drotation, uint length = 250, Easing easing = null) { view.Rotation += drotation; return Task.FromResult(true); }
        public static Task<bool> RotateXTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null) { view.RotationX = rotation; return Task.FromResult(true); }
        public static Task<bool> RotateYTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null) { view.RotationY = rotation; return Task.FromResult(true); }
        public static Task<bool> LayoutTo(this VisualElement view, Rect bounds, uint length = 250, Easing easing = null) { view.Arrange(bounds); return Task.FromResult(true); }
        public static void CancelAnimations(this VisualElement view) { }
    }

    public class Animation : IEnumerable<Animation>
    {
        readonly List<(double begin, double finish, Animation animation)> children = new();
        readonly Action<double> step;
        readonly double start;
        readonly double end;
        readonly Action finished;

        public Animation() { }
        /// <summary>
        /// The easing argument is dropped here. MAUI would apply it to the progress handed to the
        /// callback.
        /// </summary>
        public Animation(Action<double> callback, double start = 0, double end = 1, Easing easing = null, Action finished = null)
        {
            step = callback; this.start = start; this.end = end; this.finished = finished;
        }

        public void Add(double beginAt, double finishAt, Animation animation) => children.Add((beginAt, finishAt, animation));
        public Animation Insert(double beginAt, double finishAt, Animation animation) { Add(beginAt, finishAt, animation); return this; }
        public Animation WithConcurrent(Animation animation, double beginAt = 0, double finishAt = 1) { Add(beginAt, finishAt, animation); return this; }
        public Animation WithConcurrent(Action<double> callback, double start = 0, double end = 1, Easing easing = null, double beginAt = 0, double finishAt = 1)
        { Add(beginAt, finishAt, new Animation(callback, start, end, easing)); return this; }

        /// <summary>
        /// Children run in the order they were added, and their begin and finish fractions are
        /// ignored. Each child jumps straight to its own end value, whereas MAUI runs each one over
        /// its share of the parent's timeline.
        /// </summary>
        internal void RunToEnd()
        {
            step?.Invoke(end);
            foreach (var c in children) c.animation.RunToEnd();
            finished?.Invoke();
        }

        /// <summary>
        /// Rate, length, easing and repeat are ignored, so a repeat callback that returns true
        /// never restarts the animation as it would in MAUI. The finished callback gets the end
        /// value with cancelled set to false.
        /// </summary>
        public void Commit(IAnimatable owner, string name, uint rate = 16, uint length = 250, Easing easing = null,
            Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            RunToEnd();
            finished?.Invoke(end, false);
        }

        public Action<double> GetCallback() => step ?? (_ => { });
        public IEnumerator<Animation> GetEnumerator() => children.Select(c => c.animation).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class AnimationExtensions
    {
        public static void Animate(this IAnimatable self, string name, Animation animation, uint rate = 16, uint length = 250, Easing easing = null,
            Action<double, bool> finished = null, Func<bool> repeat = null)
            => animation.Commit(self, name, rate, length, easing, finished, repeat);

        public static void Animate(this IAnimatable self, string name, Action<double> callback, double start, double end, uint rate = 16, uint length = 250,
            Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            callback(end);
            finished?.Invoke(end, false);
        }

        public static void Animate(this IAnimatable self, string name, Action<double> callback, uint rate = 16, uint length = 250, Easing easing = null,
            Action<double, bool> finished = null, Func<bool> repeat = null)
            => self.Animate(name, callback, 0, 1, rate, length, easing, finished, repeat);

        /// <summary>
        /// Only transform(1) reaches the callback here. MAUI calls transform for every eased step
        /// from 0 to 1.
        /// </summary>
        public static void Animate<T>(this IAnimatable self, string name, Func<double, T> transform, Action<T> callback, uint rate = 16, uint length = 250,
            Easing easing = null, Action<T, bool> finished = null, Func<bool> repeat = null)
        {
            var value = transform(1);
            callback(value);
            finished?.Invoke(value, false);
        }

        public static bool AbortAnimation(this IAnimatable self, string handle) => false;
        public static bool AnimationIsRunning(this IAnimatable self, string handle) => false;
    }
}

namespace Microsoft.Maui
{
    public class Easing
    {
        readonly Func<double, double> easingFunc;
        public Easing(Func<double, double> easingFunc) => this.easingFunc = easingFunc ?? throw new ArgumentNullException(nameof(easingFunc));
        public double Ease(double v) => easingFunc(v);

        public static readonly Easing Default = new Easing(x => x);
        public static readonly Easing Linear = new Easing(x => x);
        public static readonly Easing SinOut = new Easing(x => Math.Sin(x * Math.PI * 0.5));
        public static readonly Easing SinIn = new Easing(x => 1.0 - Math.Cos(x * Math.PI * 0.5));
        public static readonly Easing SinInOut = new Easing(x => -Math.Cos(Math.PI * x) / 2.0 + 0.5);
        public static readonly Easing CubicIn = new Easing(x => x * x * x);
        public static readonly Easing CubicOut = new Easing(x => Math.Pow(x - 1.0, 3.0) + 1.0);
        public static readonly Easing CubicInOut = new Easing(x => x < 0.5 ? Math.Pow(x * 2.0, 3.0) / 2.0 : (Math.Pow((x - 1) * 2.0, 3.0) + 2.0) / 2.0);
        /// <summary>
        /// Both bounce easings are plain linear curves in this stub, unlike MAUI, where they bounce
        /// near the end or the start.
        /// </summary>
        public static readonly Easing BounceOut = new Easing(x => x);
        public static readonly Easing BounceIn = new Easing(x => x);
        public static readonly Easing SpringIn = new Easing(x => x * x * ((1.70158 + 1) * x - 1.70158));
        public static readonly Easing SpringOut = new Easing(x => (x - 1) * (x - 1) * ((1.70158 + 1) * (x - 1) + 1.70158) + 1);

        public static implicit operator Easing(Func<double, double> func) => new Easing(func);
    }
}

namespace Microsoft.Maui.Animations
{
    public interface IAnimationManager { }
    public interface ITicker { }
}
