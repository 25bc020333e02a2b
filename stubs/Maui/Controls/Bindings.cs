// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): Binding, MultiBinding, TypedBinding and converters;
// a small binding engine reads a dotted path from the source (BindingContext by default), follows PropertyChanged, writes back two-way.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Microsoft.Maui.Controls
{
    /// <summary>
    /// Imitates MAUI's binding types with a small reflection-based engine. Applying a binding to a
    /// target property makes Refresh drop its old PropertyChanged handlers and listen again along
    /// each step of the path. It then reads the value through BindingEngine, applies
    /// TargetNullValue, StringFormat and type conversion, and pushes the result with
    /// SetValueFromBinding. The shared updating flag keeps a write in one direction from echoing
    /// back in the other, and OnTargetChanged writes to the source only in TwoWay or OneWayToSource
    /// mode. Subclasses supply Subscribe, TryGetValue and TrySetSource: Binding walks a dotted path
    /// with indexers, MultiBinding combines child Binding values, and TypedBinding calls its
    /// getter, setter and handler delegates.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public static readonly object DoNothing = new object();

        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        public object TargetNullValue { get; set; }
        public object FallbackValue { get; set; }

        protected BindableObject Target { get; private set; }
        protected BindableProperty TargetProperty { get; private set; }
        readonly List<(INotifyPropertyChanged source, PropertyChangedEventHandler handler)> subscriptions = new();
        bool updating;

        internal BindingMode EffectiveMode => Mode == BindingMode.Default ? (TargetProperty?.DefaultBindingMode ?? BindingMode.OneWay) : Mode;

        internal void Apply(BindableObject target, BindableProperty property)
        {
            Unapply();
            Target = target;
            TargetProperty = property;
            if (EffectiveMode == BindingMode.OneWayToSource)
            {
                Subscribe();
                OnTargetChanged(target, property, target.GetValue(property));
                return;
            }
            Refresh();
        }

        internal void Unapply()
        {
            foreach (var (source, handler) in subscriptions) source.PropertyChanged -= handler;
            subscriptions.Clear();
        }

        protected void Listen(object source, string propertyName)
        {
            if (source is not INotifyPropertyChanged npc) return;
            PropertyChangedEventHandler handler = (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName || propertyName == null)
                    Refresh();
            };
            npc.PropertyChanged += handler;
            subscriptions.Add((npc, handler));
        }

        void Refresh()
        {
            if (Target == null || updating) return;
            var mode = EffectiveMode;
            Unapply();
            if (mode != BindingMode.OneTime) Subscribe();
            if (mode == BindingMode.OneWayToSource) return;
            if (!TryGetValue(out var value)) return;
            if (ReferenceEquals(value, DoNothing)) return;
            if (value == null && TargetNullValue != null) value = TargetNullValue;
            if (value != null && StringFormat != null && TargetProperty.ReturnType == typeof(string))
            {
                try { value = string.Format(CultureInfo.CurrentCulture, StringFormat, value); } catch (FormatException) { }
            }
            updating = true;
            try
            {
                if (value == null || TargetProperty.ReturnType == null || TargetProperty.ReturnType.IsInstanceOfType(value)
                    || BindingEngine.ConvertTo(value, TargetProperty.ReturnType, out value))
                {
                    if (value == null && TargetProperty.ReturnType != null && TargetProperty.ReturnType.IsValueType && Nullable.GetUnderlyingType(TargetProperty.ReturnType) == null)
                        value = TargetProperty.DefaultValue;
                    Target.SetValueFromBinding(TargetProperty, value);
                }
            }
            catch (Exception) { }
            finally { updating = false; }
        }

        internal void OnTargetChanged(BindableObject target, BindableProperty property, object value)
        {
            if (updating || Target != target) return;
            var mode = EffectiveMode;
            if (mode != BindingMode.TwoWay && mode != BindingMode.OneWayToSource) return;
            updating = true;
            try { TrySetSource(value); }
            catch (Exception) { }
            finally { updating = false; }
        }

        /// <summary>Subscribes to the changes of the source(s); called before each read.</summary>
        protected abstract void Subscribe();
        protected abstract bool TryGetValue(out object value);
        protected virtual void TrySetSource(object value) { }

        protected object ResolveSource(object source, RelativeBindingSource relative = null)
        {
            if (source is RelativeBindingSource rel) relative = rel;
            else if (source != null) return source;
            if (relative != null) return relative.Resolve(Target);
            if (ReferenceEquals(TargetProperty, BindableObject.BindingContextProperty))
                return (Target as Element)?.Parent?.BindingContext;
            return Target?.BindingContext;
        }

        /// <summary>
        /// This stub registers nothing and returns at once, unlike MAUI, which keeps the collection
        /// with its context and callback so items views can take the lock while reading it.
        /// </summary>
        public static void EnableCollectionSynchronization(System.Collections.IEnumerable collection, object context, CollectionSynchronizationCallback callback) { }
        public static void DisableCollectionSynchronization(System.Collections.IEnumerable collection) { }
    }

    public delegate void CollectionSynchronizationCallback(System.Collections.IEnumerable collection, object context, Action accessMethod, bool writeAccess);

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";

        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; } = SelfPath;
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
        public string UpdateSourceEventName { get; set; }

        object[] chain = Array.Empty<object>();

        protected override void Subscribe()
        {
            var source = ResolveSource(Source);
            var parts = BindingEngine.SplitPath(Path);
            var current = source;
            foreach (var part in parts)
            {
                if (current == null) break;
                Listen(current, BindingEngine.MemberName(part));
                current = BindingEngine.ReadPart(current, part, out var ok);
                if (!ok) break;
            }
        }

        protected override bool TryGetValue(out object value)
        {
            value = null;
            var source = ResolveSource(Source);
            if (source == null && Source == null) return false;
            if (!BindingEngine.ReadPath(source, Path, out value))
            {
                if (FallbackValue == null) return false;
                value = FallbackValue;
                return true;
            }
            if (Converter != null)
                value = Converter.Convert(value, TargetProperty.ReturnType, ConverterParameter, CultureInfo.CurrentUICulture);
            return true;
        }

        protected override void TrySetSource(object value)
        {
            var source = ResolveSource(Source);
            if (source == null) return;
            var parts = BindingEngine.SplitPath(Path);
            if (parts.Length == 0) return;
            var owner = source;
            for (int i = 0; i < parts.Length - 1 && owner != null; i++)
                owner = BindingEngine.ReadPart(owner, parts[i], out _);
            if (owner == null) return;
            var prop = owner.GetType().GetProperty(BindingEngine.MemberName(parts[^1]));
            if (prop == null || !prop.CanWrite) return;
            if (Converter != null)
                value = Converter.ConvertBack(value, prop.PropertyType, ConverterParameter, CultureInfo.CurrentUICulture);
            if (value != null && !prop.PropertyType.IsInstanceOfType(value) && !BindingEngine.ConvertTo(value, prop.PropertyType, out value))
                return;
            prop.SetValue(owner, value);
        }
    }

    public sealed class MultiBinding : BindingBase
    {
        public IList<BindingBase> Bindings { get; set; } = new List<BindingBase>();
        public IMultiValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }

        protected override void Subscribe()
        {
            foreach (var b in Bindings.OfType<Binding>())
            {
                var current = ResolveSource(b.Source);
                foreach (var part in BindingEngine.SplitPath(b.Path))
                {
                    if (current == null) break;
                    Listen(current, BindingEngine.MemberName(part));
                    current = BindingEngine.ReadPart(current, part, out var ok);
                    if (!ok) break;
                }
            }
        }

        protected override bool TryGetValue(out object value)
        {
            var values = new object[Bindings.Count];
            for (int i = 0; i < values.Length; i++)
            {
                if (Bindings[i] is Binding b)
                {
                    BindingEngine.ReadPath(ResolveSource(b.Source), b.Path, out var v);
                    if (b.Converter != null) v = b.Converter.Convert(v, typeof(object), b.ConverterParameter, CultureInfo.CurrentUICulture);
                    values[i] = v;
                }
            }
            if (Converter != null)
                value = Converter.Convert(values, TargetProperty.ReturnType, ConverterParameter, CultureInfo.CurrentUICulture);
            else if (StringFormat != null)
                value = string.Format(CultureInfo.CurrentCulture, StringFormat, values);
            else
                value = values.FirstOrDefault();
            return true;
        }
    }

    public sealed class TemplateBinding : BindingBase
    {
        public TemplateBinding() { }
        public TemplateBinding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null, string stringFormat = null)
        {
            Path = path; Mode = mode; Converter = converter; ConverterParameter = converterParameter; StringFormat = stringFormat;
        }
        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        /// <summary>
        /// This stub's TemplateBinding subscribes to nothing and TryGetValue always fails, so it
        /// never sets its target or writes back, unlike MAUI, which reads Path from the templated
        /// parent.
        /// </summary>
        protected override void Subscribe() { }
        protected override bool TryGetValue(out object value) { value = null; return false; }
    }

    public enum RelativeBindingSourceMode
    {
        TemplatedParent = 1,
        Self = 3,
        FindAncestor = 4,
        FindAncestorBindingContext = 5,
    }

    public sealed class RelativeBindingSource
    {
        public RelativeBindingSource(RelativeBindingSourceMode mode, Type ancestorType = null, int ancestorLevel = 1)
        {
            Mode = mode;
            AncestorType = ancestorType;
            AncestorLevel = ancestorLevel;
        }

        public RelativeBindingSourceMode Mode { get; }
        public Type AncestorType { get; }
        public int AncestorLevel { get; }

        public static RelativeBindingSource Self { get; } = new RelativeBindingSource(RelativeBindingSourceMode.Self);
        public static RelativeBindingSource TemplatedParent { get; } = new RelativeBindingSource(RelativeBindingSourceMode.TemplatedParent);

        internal object Resolve(BindableObject target)
        {
            switch (Mode)
            {
                case RelativeBindingSourceMode.Self:
                    return target;
                case RelativeBindingSourceMode.FindAncestor:
                case RelativeBindingSourceMode.FindAncestorBindingContext:
                    int level = 0;
                    for (var e = (target as Element)?.Parent; e != null; e = e.Parent)
                    {
                        object candidate = Mode == RelativeBindingSourceMode.FindAncestor ? e : e.BindingContext;
                        if (candidate != null && AncestorType != null && AncestorType.IsInstanceOfType(candidate) && ++level >= AncestorLevel)
                            return candidate;
                    }
                    return null;
                default:
                    for (var e = (target as Element)?.Parent; e != null; e = e.Parent)
                        if (e is TemplatedView || e is TemplatedPage) return e;
                    return null;
            }
        }
    }

    /// <summary>
    /// This stub only holds the Binding and Value, unlike MAUI, where a MultiTrigger evaluates the
    /// condition against the bound value.
    /// </summary>
    public sealed class BindingCondition : Condition
    {
        public BindingBase Binding { get; set; }
        public object Value { get; set; }
    }

    public sealed class PropertyCondition : Condition
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }

    public abstract class Condition { }

    internal static class BindingEngine
    {
        internal static string[] SplitPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.Trim() == ".") return Array.Empty<string>();
            // Dots inside an indexer ("[Some.Key]") do not split the path.
            var parts = new List<string>();
            var current = new System.Text.StringBuilder();
            int depth = 0;
            foreach (var c in path.Trim())
            {
                if (c == '[') depth++;
                else if (c == ']') depth--;
                if (c == '.' && depth == 0)
                {
                    if (current.Length > 0) parts.Add(current.ToString().Trim());
                    current.Clear();
                }
                else current.Append(c);
            }
            if (current.Length > 0) parts.Add(current.ToString().Trim());
            return parts.ToArray();
        }

        internal static string MemberName(string part)
        {
            var i = part.IndexOf('[');
            return i >= 0 ? part.Substring(0, i) : part;
        }

        internal static bool ReadPath(object source, string path, out object value)
        {
            value = source;
            foreach (var part in SplitPath(path))
            {
                if (value == null) return false;
                value = ReadPart(value, part, out var ok);
                if (!ok) return false;
            }
            return true;
        }

        internal static object ReadPart(object owner, string part, out bool ok)
        {
            ok = false;
            if (owner == null) return null;
            var name = MemberName(part);
            object current = owner;
            if (name.Length > 0)
            {
                var prop = owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                if (prop == null || prop.GetIndexParameters().Length > 0) return null;
                current = prop.GetValue(owner);
            }
            var open = part.IndexOf('[');
            if (open >= 0)
            {
                var index = part.Substring(open + 1).TrimEnd(']');
                if (current == null) return null;
                if (current is System.Collections.IList list && int.TryParse(index, out var i))
                {
                    if (i < 0 || i >= list.Count) return null;
                    current = list[i];
                }
                else
                {
                    var indexer = current.GetType().GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);
                    if (indexer == null) return null;
                    var pt = indexer.GetIndexParameters()[0].ParameterType;
                    if (!ConvertTo(index, pt, out var key)) return null;
                    current = indexer.GetValue(current, new[] { key });
                }
            }
            ok = true;
            return current;
        }

        internal static bool ConvertTo(object value, Type targetType, out object result)
        {
            result = value;
            if (value == null) return !targetType.IsValueType || Nullable.GetUnderlyingType(targetType) != null;
            if (targetType.IsInstanceOfType(value)) return true;
            var underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;
            try
            {
                if (underlying == typeof(string)) { result = System.Convert.ToString(value, CultureInfo.CurrentCulture); return true; }
                if (underlying.IsEnum)
                {
                    if (value is string s) { result = Enum.Parse(underlying, s, true); return true; }
                    result = Enum.ToObject(underlying, value); return true;
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                {
                    result = System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture); return true;
                }
                var implicitOp = underlying.GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == underlying
                        && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
                if (implicitOp != null) { result = implicitOp.Invoke(null, new[] { value }); return true; }
                var converter = TypeDescriptor.GetConverter(underlying);
                if (converter.CanConvertFrom(value.GetType()))
                {
                    result = converter.ConvertFrom(null, CultureInfo.InvariantCulture, value); return true;
                }
            }
            catch (Exception) { }
            result = value;
            return false;
        }
    }
}

namespace Microsoft.Maui.Controls.Internals
{
    public abstract class TypedBindingBase : BindingBase
    {
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
        public string UpdateSourceEventName { get; set; }
    }

    public sealed class TypedBinding<TSource, TProperty> : TypedBindingBase
    {
        readonly Func<TSource, (TProperty value, bool success)> getter;
        readonly Action<TSource, TProperty> setter;
        readonly Tuple<Func<TSource, object>, string>[] handlers;

        public TypedBinding(Func<TSource, (TProperty value, bool success)> getter, Action<TSource, TProperty> setter,
            Tuple<Func<TSource, object>, string>[] handlers)
        {
            this.getter = getter ?? throw new ArgumentNullException(nameof(getter));
            this.setter = setter;
            this.handlers = handlers ?? Array.Empty<Tuple<Func<TSource, object>, string>>();
        }

        protected override void Subscribe()
        {
            if (ResolveSource(Source) is not TSource source) return;
            foreach (var h in handlers)
            {
                object part;
                try { part = h.Item1(source); } catch (Exception) { continue; }
                Listen(part, h.Item2);
            }
        }

        protected override bool TryGetValue(out object value)
        {
            value = null;
            if (ResolveSource(Source) is not TSource source) return false;
            (TProperty v, bool ok) result;
            try { result = getter(source); } catch (NullReferenceException) { result = (default, false); }
            if (!result.ok)
            {
                if (FallbackValue == null) return false;
                value = FallbackValue;
                return true;
            }
            value = result.v;
            if (Converter != null)
                value = Converter.Convert(value, TargetProperty.ReturnType, ConverterParameter, CultureInfo.CurrentUICulture);
            return true;
        }

        protected override void TrySetSource(object value)
        {
            if (setter == null || ResolveSource(Source) is not TSource source) return;
            if (Converter != null)
                value = Converter.ConvertBack(value, typeof(TProperty), ConverterParameter, CultureInfo.CurrentUICulture);
            if (value is TProperty typed) setter(source, typed);
            else if (value == null && default(TProperty) == null) setter(source, default);
        }
    }
}
