// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): BindableObject and BindableProperty keep values,
// run default values, coerce and changed callbacks, raise PropertyChanging/PropertyChanged and apply simple bindings.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui.Controls
{
    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime,
    }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        public static readonly object UnsetValue = new object();

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        public bool IsReadOnly { get; }
        internal bool IsAttached { get; }
        internal ValidateValueDelegate ValidateValue { get; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; }
        internal BindingPropertyChangingDelegate PropertyChanging { get; }
        internal CoerceValueDelegate CoerceValue { get; }
        internal CreateDefaultValueDelegate DefaultValueCreator { get; }

        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
            ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged, BindingPropertyChangingDelegate propertyChanging,
            CoerceValueDelegate coerceValue, CreateDefaultValueDelegate defaultValueCreator, bool isReadOnly, bool isAttached)
        {
            // This stub does not check propertyName, returnType or declaringType for null. MAUI's
            // BindableProperty constructor throws ArgumentNullException for each of them.
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            if (defaultValue == null && returnType != null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
                defaultValue = Activator.CreateInstance(returnType);
            else if (defaultValue != null && returnType != null && !returnType.IsInstanceOfType(defaultValue))
                defaultValue = BindingEngine.ConvertTo(defaultValue, returnType, out var converted) ? converted : defaultValue;
            DefaultValue = defaultValue;
            DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
            ValidateValue = validateValue;
            PropertyChanged = propertyChanged;
            PropertyChanging = propertyChanging;
            CoerceValue = coerceValue;
            DefaultValueCreator = defaultValueCreator;
            IsReadOnly = isReadOnly;
            IsAttached = isAttached;
        }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue,
                propertyChanged, propertyChanging, coerceValue, defaultValueCreator, false, false);

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue,
                propertyChanged, propertyChanging, coerceValue, defaultValueCreator, false, true);

        public static BindablePropertyKey CreateReadOnly(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWayToSource, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindablePropertyKey(new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode,
                validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator, true, false));

        public static BindablePropertyKey CreateAttachedReadOnly(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWayToSource, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindablePropertyKey(new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode,
                validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator, true, true));

        public override string ToString() => PropertyName;
    }

    public sealed class BindablePropertyKey
    {
        internal BindablePropertyKey(BindableProperty property) => BindableProperty = property;
        public BindableProperty BindableProperty { get; }
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object),
            typeof(BindableObject), null, propertyChanged: (b, o, n) => b.OnBindingContextChangedCore());

        readonly Dictionary<BindableProperty, object> values = new();
        readonly Dictionary<BindableProperty, BindingBase> bindings = new();
        bool bindingContextInherited;
        IDispatcher dispatcher;

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set
            {
                bindingContextInherited = false;
                SetValue(BindingContextProperty, value);
            }
        }

        public IDispatcher Dispatcher
        {
            get => dispatcher ??= Microsoft.Maui.Dispatching.Dispatcher.GetForCurrentThread() ?? Application.Current?.Dispatcher ?? new Microsoft.Maui.Dispatching.Dispatcher();
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            if (values.TryGetValue(property, out var value)) return value;
            if (property.DefaultValueCreator != null)
            {
                value = property.DefaultValueCreator(this);
                values[property] = value;
                return value;
            }
            return property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            if (property.IsReadOnly) throw new InvalidOperationException($"The BindableProperty \"{property.PropertyName}\" is readonly.");
            SetValueCore(property, value, fromBinding: false);
        }

        public void SetValue(BindablePropertyKey propertyKey, object value)
        {
            if (propertyKey == null) throw new ArgumentNullException(nameof(propertyKey));
            SetValueCore(propertyKey.BindableProperty, value, fromBinding: false);
        }

        internal void SetValueFromBinding(BindableProperty property, object value) => SetValueCore(property, value, fromBinding: true);

        void SetValueCore(BindableProperty property, object value, bool fromBinding)
        {
            if (value is BindingBase binding && property.ReturnType != null && !property.ReturnType.IsInstanceOfType(value))
            {
                SetBinding(property, binding);
                return;
            }
            if (value != null && property.ReturnType != null && !property.ReturnType.IsInstanceOfType(value)
                && BindingEngine.ConvertTo(value, property.ReturnType, out var converted))
                value = converted;
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            if (property.CoerceValue != null)
                value = property.CoerceValue(this, value);

            var oldValue = GetValue(property);
            bool had = values.ContainsKey(property);
            if (had && Equals(oldValue, value))
                return;
            if (!had && Equals(oldValue, value))
            {
                values[property] = value;
                return;
            }

            property.PropertyChanging?.Invoke(this, oldValue, value);
            OnPropertyChanging(property.PropertyName);
            values[property] = value;
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, oldValue, value);

            if (!fromBinding && bindings.TryGetValue(property, out var b))
            {
                // As in MAUI, a value set locally replaces a one-way binding; a two-way binding carries it to the source.
                if (b.EffectiveMode == BindingMode.OneWay || b.EffectiveMode == BindingMode.OneTime) RemoveBinding(property);
                else b.OnTargetChanged(this, property, value);
            }
        }

        public void ClearValue(BindableProperty property)
        {
            // This stub clears a read-only property's value through ClearValue(BindableProperty)
            // without complaint. MAUI throws InvalidOperationException there and allows read-only
            // properties to be cleared only through the BindablePropertyKey overload.
            if (!values.ContainsKey(property)) return;
            var oldValue = values[property];
            var newValue = property.DefaultValue;
            property.PropertyChanging?.Invoke(this, oldValue, newValue);
            OnPropertyChanging(property.PropertyName);
            values.Remove(property);
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, oldValue, newValue);
        }

        public void ClearValue(BindablePropertyKey propertyKey) => ClearValue(propertyKey.BindableProperty);

        public bool IsSet(BindableProperty targetProperty) => values.ContainsKey(targetProperty) || bindings.ContainsKey(targetProperty);

        public void CoerceValue(BindableProperty property)
        {
            if (property.CoerceValue == null) return;
            var current = GetValue(property);
            var coerced = property.CoerceValue(this, current);
            if (!Equals(current, coerced)) SetValueCore(property, coerced, fromBinding: true);
        }

        public void CoerceValue(BindablePropertyKey propertyKey) => CoerceValue(propertyKey.BindableProperty);

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null) throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null) throw new ArgumentNullException(nameof(binding));
            RemoveBinding(targetProperty);
            bindings[targetProperty] = binding;
            binding.Apply(this, targetProperty);
        }

        public void RemoveBinding(BindableProperty property)
        {
            if (bindings.TryGetValue(property, out var old))
            {
                old.Unapply();
                bindings.Remove(property);
            }
        }

        internal BindingBase GetBinding(BindableProperty property) => bindings.TryGetValue(property, out var b) ? b : null;

        public void UnapplyBindings()
        {
            foreach (var b in bindings.Values) b.Unapply();
        }

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (bindable == null) return;
            if (bindable.bindings.TryGetValue(BindingContextProperty, out var contextBinding))
            {
                // A BindingContext bound in XAML reads the parent's context.
                contextBinding.Apply(bindable, BindingContextProperty);
                return;
            }
            if (bindable.values.ContainsKey(BindingContextProperty) && !bindable.bindingContextInherited) return;
            bindable.bindingContextInherited = true;
            bindable.SetValueCore(BindingContextProperty, value, fromBinding: true);
        }

        internal bool HasOwnBindingContext => values.ContainsKey(BindingContextProperty) && !bindingContextInherited;

        void OnBindingContextChangedCore()
        {
            foreach (var pair in bindings.ToList())
                if (pair.Key != BindingContextProperty)
                    pair.Value.Apply(this, pair.Key);
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
            => PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));

        protected void ApplyBindings()
        {
            foreach (var pair in bindings.ToList())
                pair.Value.Apply(this, pair.Key);
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, string stringFormat = null)
            => self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));

    }
}
