// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): Element, NavigableElement, VisualElement, View;
// parents and logical children carry the BindingContext down; no layout, no rendering (sizes are what was requested).
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    public abstract partial class Element : BindableObject, IElement, IElementController
    {
        public static readonly BindableProperty AutomationIdProperty = BindableProperty.Create(nameof(AutomationId), typeof(string), typeof(Element));
        public static readonly BindableProperty ClassIdProperty = BindableProperty.Create(nameof(ClassId), typeof(string), typeof(Element));

        readonly List<Element> logicalChildren = new();
        Element parent;
        IElementHandler handler;

        public Guid Id { get; } = Guid.NewGuid();
        public string StyleId { get; set; }
        public string AutomationId { get => (string)GetValue(AutomationIdProperty); set => SetValue(AutomationIdProperty, value); }
        public string ClassId { get => (string)GetValue(ClassIdProperty); set => SetValue(ClassIdProperty, value); }
        public IList<Effect> Effects { get; } = new List<Effect>();

        public event EventHandler ParentChanged;
        public event EventHandler<ParentChangingEventArgs> ParentChanging;
        public event EventHandler<ElementEventArgs> ChildAdded;
        public event EventHandler<ElementEventArgs> ChildRemoved;
        public event EventHandler<ElementEventArgs> DescendantAdded;
        public event EventHandler<ElementEventArgs> DescendantRemoved;
        public event EventHandler HandlerChanged;
        public event EventHandler<HandlerChangingEventArgs> HandlerChanging;

        public Element Parent
        {
            get => parent;
            set
            {
                if (ReferenceEquals(parent, value)) return;
                OnParentChanging(new ParentChangingEventArgs(parent, value));
                parent = value;
                if (value != null)
                    SetInheritedBindingContext(this, value.BindingContext);
                if (value != null) ApplyDynamicResources();
                OnParentSet();
                OnParentChanged();
            }
        }

        public Element RealParent => parent;

        public IReadOnlyList<Element> LogicalChildren => logicalChildren;

        public IElementHandler Handler
        {
            get => handler;
            set
            {
                if (ReferenceEquals(handler, value)) return;
                var old = handler;
                OnHandlerChanging(new HandlerChangingEventArgs(old, value));
                HandlerChanging?.Invoke(this, new HandlerChangingEventArgs(old, value));
                handler = value;
                handler?.SetVirtualView(this);
                OnHandlerChanged();
                HandlerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        IElement IElement.Parent => parent;

        internal void AddLogicalChildInternal(Element child)
        {
            if (child == null || logicalChildren.Contains(child)) return;
            logicalChildren.Add(child);
            child.Parent = this;
            OnChildAdded(child);
        }

        internal void RemoveLogicalChildInternal(Element child)
        {
            if (child == null || !logicalChildren.Remove(child)) return;
            if (ReferenceEquals(child.Parent, this)) child.Parent = null;
            // -1 is always passed as the old index here. MAUI passes the position the child held
            // in its parent's logical children.
            OnChildRemoved(child, -1);
        }

        protected void AddLogicalChild(Element element) => AddLogicalChildInternal(element);
        protected void RemoveLogicalChild(Element element) => RemoveLogicalChildInternal(element);

        protected virtual void OnChildAdded(Element child)
        {
            ChildAdded?.Invoke(this, new ElementEventArgs(child));
            // DescendantAdded fires only on this element and only for the direct child. MAUI also
            // raises it for each of the child's descendants and passes it up to every ancestor.
            DescendantAdded?.Invoke(this, new ElementEventArgs(child));
        }

        protected virtual void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            ChildRemoved?.Invoke(this, new ElementEventArgs(child));
            DescendantRemoved?.Invoke(this, new ElementEventArgs(child));
        }

        protected virtual void OnParentSet() { }
        protected virtual void OnParentChanging(ParentChangingEventArgs args) => ParentChanging?.Invoke(this, args);
        protected virtual void OnParentChanged() => ParentChanged?.Invoke(this, EventArgs.Empty);
        protected virtual void OnHandlerChanging(HandlerChangingEventArgs args) { }
        protected virtual void OnHandlerChanged() { }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in logicalChildren.ToList())
                SetInheritedBindingContext(child, BindingContext);
            base.OnBindingContextChanged();
        }

        protected override void OnPropertyChanged(string propertyName = null) => base.OnPropertyChanged(propertyName);

        public object FindByName(string name)
        {
            for (Element e = this; e != null; e = e.Parent)
            {
                var scope = NameScope.GetNameScope(e);
                if (scope != null) return scope.FindByName(name);
            }
            return null;
        }

        public IEnumerable<Element> Descendants()
        {
            foreach (var child in logicalChildren.ToList())
            {
                yield return child;
                foreach (var d in child.Descendants()) yield return d;
            }
        }
    }

    public interface IElementController { }

    public class ParentChangingEventArgs : EventArgs
    {
        public ParentChangingEventArgs(Element oldParent, Element newParent) { OldParent = oldParent; NewParent = newParent; }
        public Element OldParent { get; }
        public Element NewParent { get; }
    }

    public class HandlerChangingEventArgs : EventArgs
    {
        public HandlerChangingEventArgs(IElementHandler oldHandler, IElementHandler newHandler) { OldHandler = oldHandler; NewHandler = newHandler; }
        public IElementHandler OldHandler { get; }
        public IElementHandler NewHandler { get; }
    }

    public class ElementEventArgs : EventArgs
    {
        public ElementEventArgs(Element element) => Element = element;
        public Element Element { get; }
    }

    public class NavigableElement : Element
    {
        public static readonly BindableProperty NavigationProperty = BindableProperty.Create(nameof(Navigation), typeof(INavigation), typeof(NavigableElement));
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(NavigableElement),
            propertyChanged: (b, o, n) => { (o as Style)?.Unapply(b); (n as Style)?.Apply(b); });

        public INavigation Navigation
        {
            get
            {
                var nav = (INavigation)GetValue(NavigationProperty);
                if (nav != null) return nav;
                for (var p = Parent; p != null; p = p.Parent)
                    if (p is NavigableElement ne && ne.GetValue(NavigationProperty) is INavigation pnav) return pnav;
                nav = new NavigationProxy(this as Page);
                if (this is Page) SetValue(NavigationProperty, nav);
                return nav;
            }
            internal set => SetValue(NavigationProperty, value);
        }

        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }

        public IList<string> StyleClass { get; set; } = new List<string>();
        public IList<string> @class { get => StyleClass; set => StyleClass = value; }
    }

    public partial class VisualElement : NavigableElement, IView, IVisualElementController
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), null);
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(VisualElement), null);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Create(nameof(MinimumWidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create(nameof(MinimumHeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MaximumWidthRequestProperty = BindableProperty.Create(nameof(MaximumWidthRequest), typeof(double), typeof(VisualElement), double.PositiveInfinity);
        public static readonly BindableProperty MaximumHeightRequestProperty = BindableProperty.Create(nameof(MaximumHeightRequest), typeof(double), typeof(VisualElement), double.PositiveInfinity);
        public static readonly BindablePropertyKey WidthPropertyKey = BindableProperty.CreateReadOnly(nameof(Width), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty WidthProperty = WidthPropertyKey.BindableProperty;
        public static readonly BindablePropertyKey HeightPropertyKey = BindableProperty.CreateReadOnly(nameof(Height), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightProperty = HeightPropertyKey.BindableProperty;
        /// <summary>
        /// X and Y are ordinary bindable properties here, so any code can SetValue(XProperty, ...)
        /// with success. In MAUI they are read-only and are set only by layout.
        /// </summary>
        public static readonly BindableProperty XProperty = BindableProperty.Create(nameof(X), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty YProperty = BindableProperty.Create(nameof(Y), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty TranslationXProperty = BindableProperty.Create(nameof(TranslationX), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty TranslationYProperty = BindableProperty.Create(nameof(TranslationY), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Create(nameof(Scale), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty ScaleXProperty = BindableProperty.Create(nameof(ScaleX), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty ScaleYProperty = BindableProperty.Create(nameof(ScaleY), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty RotationXProperty = BindableProperty.Create(nameof(RotationX), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty RotationYProperty = BindableProperty.Create(nameof(RotationY), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty AnchorXProperty = BindableProperty.Create(nameof(AnchorX), typeof(double), typeof(VisualElement), 0.5d);
        public static readonly BindableProperty AnchorYProperty = BindableProperty.Create(nameof(AnchorY), typeof(double), typeof(VisualElement), 0.5d);
        public static readonly BindableProperty InputTransparentProperty = BindableProperty.Create(nameof(InputTransparent), typeof(bool), typeof(VisualElement), false);
        public static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly(nameof(IsFocused), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;
        public static readonly BindableProperty FlowDirectionProperty = BindableProperty.Create(nameof(FlowDirection), typeof(FlowDirection), typeof(VisualElement), FlowDirection.MatchParent);
        public static readonly BindableProperty ShadowProperty = BindableProperty.Create(nameof(Shadow), typeof(Shadow), typeof(VisualElement), null);
        public static readonly BindableProperty ClipProperty = BindableProperty.Create(nameof(Clip), typeof(Microsoft.Maui.Controls.Shapes.Geometry), typeof(VisualElement), null);
        public static readonly BindableProperty ZIndexProperty = BindableProperty.Create(nameof(ZIndex), typeof(int), typeof(VisualElement), 0);
        public static readonly BindableProperty VisualProperty = BindableProperty.Create(nameof(Visual), typeof(IVisual), typeof(VisualElement), null);
        public static readonly BindableProperty BehaviorsProperty = BindableProperty.Create(nameof(Behaviors), typeof(IList<Behavior>), typeof(VisualElement), null,
            defaultValueCreator: b => new AttachedCollection<Behavior>(b));
        public static readonly BindableProperty TriggersProperty = BindableProperty.Create(nameof(Triggers), typeof(IList<TriggerBase>), typeof(VisualElement), null,
            defaultValueCreator: b => new AttachedCollection<TriggerBase>(b));

        ResourceDictionary resources;

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double MinimumWidthRequest { get => (double)GetValue(MinimumWidthRequestProperty); set => SetValue(MinimumWidthRequestProperty, value); }
        public double MinimumHeightRequest { get => (double)GetValue(MinimumHeightRequestProperty); set => SetValue(MinimumHeightRequestProperty, value); }
        public double MaximumWidthRequest { get => (double)GetValue(MaximumWidthRequestProperty); set => SetValue(MaximumWidthRequestProperty, value); }
        public double MaximumHeightRequest { get => (double)GetValue(MaximumHeightRequestProperty); set => SetValue(MaximumHeightRequestProperty, value); }
        public double Width { get => (double)GetValue(WidthProperty); private set => SetValue(WidthPropertyKey, value); }
        public double Height { get => (double)GetValue(HeightProperty); private set => SetValue(HeightPropertyKey, value); }
        public double X { get => (double)GetValue(XProperty); private set => SetValue(XProperty, value); }
        public double Y { get => (double)GetValue(YProperty); private set => SetValue(YProperty, value); }
        public Rect Bounds => new Rect(X, Y, Width, Height);
        public Rect Frame => Bounds;
        public Size DesiredSize { get; private set; }
        public double TranslationX { get => (double)GetValue(TranslationXProperty); set => SetValue(TranslationXProperty, value); }
        public double TranslationY { get => (double)GetValue(TranslationYProperty); set => SetValue(TranslationYProperty, value); }
        public double Scale { get => (double)GetValue(ScaleProperty); set => SetValue(ScaleProperty, value); }
        public double ScaleX { get => (double)GetValue(ScaleXProperty); set => SetValue(ScaleXProperty, value); }
        public double ScaleY { get => (double)GetValue(ScaleYProperty); set => SetValue(ScaleYProperty, value); }
        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }
        public double RotationX { get => (double)GetValue(RotationXProperty); set => SetValue(RotationXProperty, value); }
        public double RotationY { get => (double)GetValue(RotationYProperty); set => SetValue(RotationYProperty, value); }
        public double AnchorX { get => (double)GetValue(AnchorXProperty); set => SetValue(AnchorXProperty, value); }
        public double AnchorY { get => (double)GetValue(AnchorYProperty); set => SetValue(AnchorYProperty, value); }
        public bool InputTransparent { get => (bool)GetValue(InputTransparentProperty); set => SetValue(InputTransparentProperty, value); }
        public bool IsFocused => (bool)GetValue(IsFocusedProperty);
        public FlowDirection FlowDirection { get => (FlowDirection)GetValue(FlowDirectionProperty); set => SetValue(FlowDirectionProperty, value); }
        public Shadow Shadow { get => (Shadow)GetValue(ShadowProperty); set => SetValue(ShadowProperty, value); }
        public Microsoft.Maui.Controls.Shapes.Geometry Clip { get => (Microsoft.Maui.Controls.Shapes.Geometry)GetValue(ClipProperty); set => SetValue(ClipProperty, value); }
        public int ZIndex { get => (int)GetValue(ZIndexProperty); set => SetValue(ZIndexProperty, value); }
        public IVisual Visual { get => (IVisual)GetValue(VisualProperty); set => SetValue(VisualProperty, value); }
        public IList<Behavior> Behaviors => (IList<Behavior>)GetValue(BehaviorsProperty);
        public IList<TriggerBase> Triggers => (IList<TriggerBase>)GetValue(TriggersProperty);
        public bool IsLoaded { get; private set; }
        public bool IsInitialized { get; private set; }

        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set { resources = value; OnPropertyChanged(nameof(Resources)); }
        }

        internal bool HasResources => resources != null;

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;
        public event EventHandler SizeChanged;
        public event EventHandler MeasureInvalidated;
        public event EventHandler ChildrenReordered;
        public event EventHandler Loaded;
        public event EventHandler Unloaded;
        public event EventHandler BatchCommitted;

        /// <summary>
        /// Focus succeeds whenever the element is enabled, without asking any platform view. It
        /// does not take focus from any other element, so several elements can report IsFocused at
        /// once. In MAUI the platform decides, and the call can return false.
        /// </summary>
        public bool Focus()
        {
            if (!IsEnabled) return false;
            SetValue(IsFocusedPropertyKey, true);
            Focused?.Invoke(this, new FocusEventArgs(this, true));
            return true;
        }

        public void Unfocus()
        {
            if (!IsFocused) return;
            SetValue(IsFocusedPropertyKey, false);
            Unfocused?.Invoke(this, new FocusEventArgs(this, false));
        }

        /// <summary>
        /// Constraints, flags, margins, children and the minimum and maximum requests are all
        /// ignored. A width request of 120 with no height request gives (120, 0). In MAUI the
        /// handler measures the platform view.
        /// </summary>
        public virtual Size Measure(double widthConstraint, double heightConstraint, MeasureFlags flags = MeasureFlags.None)
        {
            var size = new Size(WidthRequest >= 0 ? WidthRequest : 0, HeightRequest >= 0 ? HeightRequest : 0);
            DesiredSize = size;
            return size;
        }

        public void Arrange(Rect bounds)
        {
            bool changed = bounds.Width != Width || bounds.Height != Height;
            X = bounds.X;
            Y = bounds.Y;
            Width = bounds.Width;
            Height = bounds.Height;
            if (changed)
            {
                OnSizeAllocated(bounds.Width, bounds.Height);
                SizeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnSizeAllocated(double width, double height) { }
        protected virtual void InvalidateMeasure() => MeasureInvalidated?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// The trigger is dropped here, and MeasureInvalidated fires with empty event args. MAUI
        /// passes the trigger along in the event arguments.
        /// </summary>
        public void InvalidateMeasureNonVirtual(Microsoft.Maui.Controls.Internals.InvalidationTrigger trigger) => InvalidateMeasure();
        protected virtual void OnChildrenReordered() => ChildrenReordered?.Invoke(this, EventArgs.Empty);
        protected virtual SizeRequest OnMeasure(double widthConstraint, double heightConstraint) => new SizeRequest(Measure(widthConstraint, heightConstraint));
        protected virtual Size MeasureOverride(double widthConstraint, double heightConstraint) => Measure(widthConstraint, heightConstraint);
        protected virtual Size ArrangeOverride(Rect bounds) { Arrange(bounds); return bounds.Size; }
        /// <summary>
        /// BatchBegin keeps no count here, so BatchCommit raises BatchCommitted on every call. MAUI
        /// counts nested batches and raises the event only when the outermost batch ends.
        /// </summary>
        public void BatchBegin() { }
        public void BatchCommit() => BatchCommitted?.Invoke(this, EventArgs.Empty);
        protected virtual void ChangeVisualState() { }

        /// <summary>Called by the host stand-in when the element is shown (there is no platform view here).</summary>
        internal void SendLoaded()
        {
            if (IsLoaded) return;
            IsLoaded = true;
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        internal void SendUnloaded()
        {
            if (!IsLoaded) return;
            IsLoaded = false;
            Unloaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public interface IVisualElementController : IElementController { }

    public interface IVisual { }

    [Flags]
    public enum MeasureFlags { None = 0, IncludeMargins = 1 }

    public struct SizeRequest
    {
        public SizeRequest(Size request, Size minimum) { Request = request; Minimum = minimum; }
        public SizeRequest(Size request) { Request = request; Minimum = request; }
        public Size Request { get; set; }
        public Size Minimum { get; set; }
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
        public bool IsFocused { get; }
        public VisualElement VisualElement { get; }
    }

    public partial class View : VisualElement, IViewController, IGestureController
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

        public IList<IGestureRecognizer> GestureRecognizers { get; }

        public View()
        {
            var gestures = new ObservableCollection<IGestureRecognizer>();
            gestures.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (var g in e.NewItems.OfType<GestureRecognizer>()) AddLogicalChildInternal(g);
                if (e.OldItems != null)
                    foreach (var g in e.OldItems.OfType<GestureRecognizer>()) RemoveLogicalChildInternal(g);
            };
            GestureRecognizers = gestures;
        }
    }

    public interface IViewController : IVisualElementController { }
    public interface IGestureController { }

    /// <summary>A collection whose items (behaviors, triggers) are attached to the owner as they are added.</summary>
    internal sealed class AttachedCollection<T> : ObservableCollection<T> where T : BindableObject
    {
        readonly BindableObject owner;
        public AttachedCollection(BindableObject owner) => this.owner = owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            (item as IAttachedObject)?.AttachTo(owner);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            (item as IAttachedObject)?.DetachFrom(owner);
        }

        protected override void ClearItems()
        {
            foreach (var item in this.ToList()) (item as IAttachedObject)?.DetachFrom(owner);
            base.ClearItems();
        }
    }

    public interface IAttachedObject
    {
        void AttachTo(BindableObject bindable);
        void DetachFrom(BindableObject bindable);
    }
}

namespace Microsoft.Maui.Controls.Internals
{
    public enum InvalidationTrigger { Undefined = 0, MeasureChanged = 1, HorizontalOptionsChanged = 2, VerticalOptionsChanged = 4, SizeRequestChanged = 8, RendererReady = 16, MarginChanged = 32 }
}
