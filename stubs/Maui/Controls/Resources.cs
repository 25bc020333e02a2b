// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): ResourceDictionary (merged dictionaries, implicit styles),
// Style/Setter (applied to unset properties), triggers, behaviors, visual states, effects and name scopes.
using System.Collections;
using Microsoft.Maui.Controls.Internals;

namespace Microsoft.Maui.Controls
{
    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> inner = new();
        readonly MergedDictionaryCollection merged = new();

        public ICollection<ResourceDictionary> MergedDictionaries => merged;
        public Uri Source { get; set; }

        public object this[string key]
        {
            get
            {
                if (TryGetValue(key, out var value)) return value;
                throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            set => inner[key] = value;
        }

        public ICollection<string> Keys => inner.Keys;
        public ICollection<object> Values => inner.Values;
        public int Count => inner.Count;
        public bool IsReadOnly => false;

        public void Add(string key, object value)
        {
            if (inner.ContainsKey(key)) throw new ArgumentException($"A resource with the key '{key}' is already present in the ResourceDictionary.");
            inner.Add(key, value);
        }

        public void Add(Style style)
        {
            if (string.IsNullOrEmpty(style.Class)) inner[style.TargetType.FullName] = style;
            else inner[Style.StyleClassPrefix + style.Class] = style;
        }

        public void Add(ResourceDictionary mergedResourceDictionary) => merged.Add(mergedResourceDictionary);

        public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        public void Clear() => inner.Clear();
        public bool Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)inner).Contains(item);
        public bool ContainsKey(string key) => inner.ContainsKey(key);
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)inner).CopyTo(array, arrayIndex);
        public bool Remove(string key) => inner.Remove(key);
        public bool Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)inner).Remove(item);

        public bool TryGetValue(string key, out object value)
        {
            if (inner.TryGetValue(key, out value)) return true;
            foreach (var dictionary in merged.Reverse())
                if (dictionary != null && dictionary.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// This stub only records the Uri; MAUI also loads the dictionary at that resource path, so
        /// here no resources come from it.
        /// </summary>
        public void SetAndLoadSource(Uri value, string resourcePath, System.Reflection.Assembly assembly, System.Xml.IXmlLineInfo lineInfo) => Source = value;

        sealed class MergedDictionaryCollection : System.Collections.ObjectModel.Collection<ResourceDictionary> { }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Style
    {
        internal const string StyleClassPrefix = "Microsoft.Maui.Controls.StyleClass.";

        public Style(Type targetType) => TargetType = targetType;

        public Type TargetType { get; }
        public Style BasedOn { get; set; }
        public string BaseResourceKey { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public bool CanCascade { get; set; }
        public string Class { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
        public IList<Behavior> Behaviors { get; } = new List<Behavior>();
        public IList<TriggerBase> Triggers { get; } = new List<TriggerBase>();

        /// <summary>
        /// Only the setters run here, BasedOn's first; the style's Behaviors and Triggers are never
        /// attached to the element, unlike MAUI.
        /// </summary>
        internal void Apply(BindableObject bindable)
        {
            BasedOn?.Apply(bindable);
            foreach (var setter in Setters)
                setter.Apply(bindable, fromStyle: true);
        }

        /// <summary>
        /// Unapply has an empty body, so values a removed style set stay on the element; MAUI
        /// clears them.
        /// </summary>
        internal void Unapply(BindableObject bindable) { }
    }

    [ContentProperty(nameof(Value))]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
        public string TargetName { get; set; }

        internal void Apply(BindableObject target, bool fromStyle = false)
        {
            if (Property == null) return;
            if (TargetName != null && target is Element e)
                target = e.FindByName(TargetName) as BindableObject ?? target;
            if (fromStyle && target.IsSet(Property)) return;
            if (Value is BindingBase binding) target.SetBinding(Property, binding);
            else target.SetValue(Property, Value);
        }
    }

    public abstract class TriggerBase : BindableObject, IAttachedObject
    {
        protected TriggerBase(Type targetType) => TargetType = targetType;
        public Type TargetType { get; }
        public IList<TriggerAction> EnterActions { get; } = new List<TriggerAction>();
        public IList<TriggerAction> ExitActions { get; } = new List<TriggerAction>();
        public bool IsSealed { get; set; }
        /// <summary>
        /// Attaching does nothing, so no trigger here ever checks its condition, applies its
        /// setters or runs its actions; MAUI does all of that once the trigger is attached.
        /// </summary>
        void IAttachedObject.AttachTo(BindableObject bindable) { }
        void IAttachedObject.DetachFrom(BindableObject bindable) { }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Trigger : TriggerBase
    {
        public Trigger(Type targetType) : base(targetType) { }
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    [ContentProperty(nameof(Setters))]
    public sealed class DataTrigger : TriggerBase
    {
        public DataTrigger(Type targetType) : base(targetType) { }
        public BindingBase Binding { get; set; }
        public object Value { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    [ContentProperty(nameof(Setters))]
    public sealed class MultiTrigger : TriggerBase
    {
        public MultiTrigger(Type targetType) : base(targetType) { }
        public IList<Condition> Conditions { get; } = new List<Condition>();
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    [ContentProperty(nameof(Actions))]
    public sealed class EventTrigger : TriggerBase
    {
        public EventTrigger() : base(typeof(BindableObject)) { }
        public string Event { get; set; }
        public IList<TriggerAction> Actions { get; } = new List<TriggerAction>();
    }

    public abstract class TriggerAction
    {
        protected TriggerAction(Type associatedType) => AssociatedType = associatedType;
        protected Type AssociatedType { get; }
        protected abstract void Invoke(object sender);
    }

    public abstract class TriggerAction<T> : TriggerAction where T : BindableObject
    {
        protected TriggerAction() : base(typeof(T)) { }
        protected override void Invoke(object sender) => Invoke((T)sender);
        protected abstract void Invoke(T sender);
    }

    public abstract class Behavior : BindableObject, IAttachedObject
    {
        protected Behavior() : this(typeof(BindableObject)) { }
        internal Behavior(Type associatedType) => AssociatedType = associatedType;
        protected Type AssociatedType { get; }

        void IAttachedObject.AttachTo(BindableObject bindable) => OnAttachedTo(bindable);
        void IAttachedObject.DetachFrom(BindableObject bindable) => OnDetachingFrom(bindable);

        protected virtual void OnAttachedTo(BindableObject bindable) { }
        protected virtual void OnDetachingFrom(BindableObject bindable) { }
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected Behavior() : base(typeof(T)) { }
        protected override void OnAttachedTo(BindableObject bindable) { base.OnAttachedTo(bindable); OnAttachedTo((T)bindable); }
        protected override void OnDetachingFrom(BindableObject bindable) { OnDetachingFrom((T)bindable); base.OnDetachingFrom(bindable); }
        protected virtual void OnAttachedTo(T bindable) { }
        protected virtual void OnDetachingFrom(T bindable) { }
    }

    public static class VisualStateManager
    {
        public static class CommonStates
        {
            public const string Normal = "Normal";
            public const string Disabled = "Disabled";
            public const string Focused = "Focused";
            public const string Selected = "Selected";
            public const string PointerOver = "PointerOver";
            public const string Unfocused = "Unfocused";
        }

        public static readonly BindableProperty VisualStateGroupsProperty = BindableProperty.CreateAttached("VisualStateGroups", typeof(VisualStateGroupList),
            typeof(VisualElement), null, defaultValueCreator: b => new VisualStateGroupList());

        public static IList<VisualStateGroup> GetVisualStateGroups(VisualElement visualElement) => (IList<VisualStateGroup>)visualElement.GetValue(VisualStateGroupsProperty);

        public static void SetVisualStateGroups(VisualElement visualElement, VisualStateGroupList value) => visualElement.SetValue(VisualStateGroupsProperty, value);

        public static bool GoToState(VisualElement visualElement, string name)
        {
            if (visualElement == null || !visualElement.IsSet(VisualStateGroupsProperty)) return false;
            foreach (var group in GetVisualStateGroups(visualElement))
            {
                var state = group.States.FirstOrDefault(s => s.Name == name);
                if (state == null) continue;
                group.CurrentState = state;
                // The setters of the state the group leaves are not undone first, so their values
                // stay until another state sets the same property; MAUI unapplies them before
                // applying the new state.
                foreach (var setter in state.Setters) setter.Apply(visualElement);
                return true;
            }
            return false;
        }

        public static bool HasVisualStateGroups(this VisualElement element) => element.IsSet(VisualStateGroupsProperty);
    }

    public class VisualStateGroupList : List<VisualStateGroup>
    {
        public VisualStateGroupList() { }
        public VisualStateGroupList(bool isDefault) { }
    }

    [ContentProperty(nameof(States))]
    public sealed class VisualStateGroup
    {
        public Type TargetType { get; set; }
        public string Name { get; set; }
        public IList<VisualState> States { get; } = new List<VisualState>();
        public VisualState CurrentState { get; internal set; }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class VisualState
    {
        public VisualState() { }
        public string Name { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
        public IList<StateTriggerBase> StateTriggers { get; } = new List<StateTriggerBase>();
        public Type TargetType { get; set; }
    }

    public abstract class StateTriggerBase : BindableObject
    {
        public bool IsActive { get; private set; }
        protected void SetActive(bool active) => IsActive = active;
    }

    public sealed class StateTrigger : StateTriggerBase
    {
        public static readonly BindableProperty IsActiveProperty = BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(StateTrigger), false,
            propertyChanged: (b, o, n) => ((StateTrigger)b).SetActive((bool)n));
        public new bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }
    }

    public sealed class AdaptiveTrigger : StateTriggerBase
    {
        /// <summary>
        /// Nothing here makes an AdaptiveTrigger active or uses state triggers to pick a state; in
        /// MAUI it turns active once the window reaches both minimums, and the state holding the
        /// active trigger is chosen.
        /// </summary>
        public double MinWindowHeight { get; set; } = -1;
        public double MinWindowWidth { get; set; } = -1;
    }

    public abstract class Effect
    {
        public Element Element { get; internal set; }
        public bool IsAttached { get; internal set; }
        public string ResolveId { get; protected set; }
        /// <summary>
        /// This stub gives a new NullEffect whatever the name; MAUI returns the effect registered
        /// under that id and falls back to a NullEffect only when none is registered.
        /// </summary>
        public static Effect Resolve(string name) => new NullEffect();
        protected virtual void OnAttached() { }
        protected virtual void OnDetached() { }
        sealed class NullEffect : Effect { }
    }

    public class RoutingEffect : Effect
    {
        protected RoutingEffect() { }
        protected RoutingEffect(string effectId) => ResolveId = effectId;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public interface IResourcesProvider
    {
        bool IsResourcesCreated { get; }
        ResourceDictionary Resources { get; set; }
    }
}

namespace Microsoft.Maui.Controls.Internals
{
    public interface INameScope
    {
        object FindByName(string name);
        void RegisterName(string name, object scopedElement);
        void UnregisterName(string name);
    }

    public class NameScope : INameScope
    {
        public static readonly BindableProperty NameScopeProperty = BindableProperty.CreateAttached("NameScope", typeof(INameScope), typeof(NameScope), null);

        readonly Dictionary<string, object> names = new();

        public object FindByName(string name) => names.TryGetValue(name, out var o) ? o : null;

        public void RegisterName(string name, object scopedElement)
        {
            if (names.ContainsKey(name)) throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope", nameof(name));
            names[name] = scopedElement;
        }

        public void UnregisterName(string name) => names.Remove(name);

        public static INameScope GetNameScope(BindableObject bindable) => (INameScope)bindable.GetValue(NameScopeProperty);
        public static void SetNameScope(BindableObject bindable, INameScope value)
        {
            if (bindable.GetValue(NameScopeProperty) == null) bindable.SetValue(NameScopeProperty, value);
        }
    }
}

namespace Microsoft.Maui.Controls
{
    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => element.FindByName(name) is T t ? t : default;
    }
}
