// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): layouts and content holders; they keep their children
// (parent and BindingContext set) and attached values, and lay nothing out.
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Microsoft.Maui.Controls
{
    public struct LayoutOptions : IEquatable<LayoutOptions>
    {
        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);

        public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }
        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }

        public bool Equals(LayoutOptions other) => Alignment == other.Alignment && Expands == other.Expands;
        public override bool Equals(object obj) => obj is LayoutOptions o && Equals(o);
        public override int GetHashCode() => HashCode.Combine(Alignment, Expands);
        public static bool operator ==(LayoutOptions a, LayoutOptions b) => a.Equals(b);
        public static bool operator !=(LayoutOptions a, LayoutOptions b) => !a.Equals(b);
    }

    public enum LayoutAlignment { Start = 0, Center = 1, End = 2, Fill = 3 }
    public enum StackOrientation { Vertical, Horizontal }

    /// <summary>Children list that sets the layout as the parent of each child it holds.</summary>
    internal sealed class ChildrenList<T> : ObservableCollection<T> where T : class
    {
        readonly Element owner;
        public ChildrenList(Element owner) => this.owner = owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is Element e) owner.AddLogicalChildInternal(e);
        }

        protected override void SetItem(int index, T item)
        {
            if (this[index] is Element old) owner.RemoveLogicalChildInternal(old);
            base.SetItem(index, item);
            if (item is Element e) owner.AddLogicalChildInternal(e);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            if (item is Element e) owner.RemoveLogicalChildInternal(e);
        }

        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            foreach (var e in items.OfType<Element>()) owner.RemoveLogicalChildInternal(e);
        }
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout : View, ILayout, IList<IView>, IPadding
    {
        public static readonly BindableProperty IsClippedToBoundsProperty = BindableProperty.Create(nameof(IsClippedToBounds), typeof(bool), typeof(Layout), false);
        public static readonly BindableProperty CascadeInputTransparentProperty = BindableProperty.Create(nameof(CascadeInputTransparent), typeof(bool), typeof(Layout), true);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness));

        readonly ChildrenList<IView> children;

        protected Layout() => children = new ChildrenList<IView>(this);

        public IList<IView> Children => children;
        public bool IsClippedToBounds { get => (bool)GetValue(IsClippedToBoundsProperty); set => SetValue(IsClippedToBoundsProperty, value); }
        public bool CascadeInputTransparent { get => (bool)GetValue(CascadeInputTransparentProperty); set => SetValue(CascadeInputTransparentProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public int Count => children.Count;
        public bool IsReadOnly => false;
        public IView this[int index] { get => children[index]; set => children[index] = value; }
        public void Add(IView child) { if (child != null) children.Add(child); }
        public void Clear() => children.Clear();
        public bool Contains(IView item) => children.Contains(item);
        public void CopyTo(IView[] array, int arrayIndex) => children.CopyTo(array, arrayIndex);
        public int IndexOf(IView item) => children.IndexOf(item);
        public void Insert(int index, IView child) => children.Insert(index, child);
        public bool Remove(IView child) => children.Remove(child);
        public void RemoveAt(int index) => children.RemoveAt(index);
        public IEnumerator<IView> GetEnumerator() => children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Returns null, so no layout manager exists and children are never measured or arranged.
        /// In MAUI this method is abstract, and each concrete layout supplies a manager that does
        /// the layout.
        /// </summary>
        protected virtual ILayoutManager CreateLayoutManager() => null;
        /// <summary>
        /// None of these hooks is ever called here: adding, inserting, replacing, removing or
        /// clearing children goes straight to the children list and does not reach them. MAUI's
        /// Layout calls the matching hook on each such change.
        /// </summary>
        protected virtual void OnAdd(int index, IView view) { }
        protected virtual void OnClear() { }
        protected virtual void OnRemove(int index, IView view) { }
        protected virtual void OnInsert(int index, IView view) { }
        protected virtual void OnUpdate(int index, IView view, IView oldView) { }
    }

    public abstract class StackBase : Layout
    {
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackBase), 0d);
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
    }

    public class StackLayout : StackBase
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
    }

    public class VerticalStackLayout : StackBase { }
    public class HorizontalStackLayout : StackBase { }

    public abstract class DefinitionBase : BindableObject { }

    public sealed class RowDefinition : DefinitionBase
    {
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(GridLength), typeof(RowDefinition), GridLength.Star);
        public RowDefinition() { }
        public RowDefinition(GridLength height) => Height = height;
        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
        /// <summary>
        /// SizeChanged is never raised here, even when Height changes. In MAUI, a change of Height
        /// raises it.
        /// </summary>
        public event EventHandler SizeChanged;
    }

    public sealed class ColumnDefinition : DefinitionBase
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), GridLength.Star);
        public ColumnDefinition() { }
        public ColumnDefinition(GridLength width) => Width = width;
        public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        /// <summary>
        /// SizeChanged is never raised here, even when Width changes. In MAUI, a change of Width
        /// raises it.
        /// </summary>
        public event EventHandler SizeChanged;
    }

    public class DefinitionCollection<T> : ObservableCollection<T> where T : DefinitionBase
    {
        public DefinitionCollection() { }
        public DefinitionCollection(params T[] definitions) { foreach (var d in definitions) Add(d); }
        /// <summary>
        /// ItemSizeChanged is never raised here. In MAUI, the collection raises it when any
        /// definition it holds raises SizeChanged.
        /// </summary>
        public event EventHandler ItemSizeChanged;
    }

    [System.ComponentModel.TypeConverter(typeof(RowDefinitionCollectionTypeConverter))]
    public sealed class RowDefinitionCollection : DefinitionCollection<RowDefinition>
    {
        public RowDefinitionCollection() { }
        public RowDefinitionCollection(params RowDefinition[] definitions) : base(definitions) { }
    }

    [System.ComponentModel.TypeConverter(typeof(ColumnDefinitionCollectionTypeConverter))]
    public sealed class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition>
    {
        public ColumnDefinitionCollection() { }
        public ColumnDefinitionCollection(params ColumnDefinition[] definitions) : base(definitions) { }
    }

    public class RowDefinitionCollectionTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            => new RowDefinitionCollection(value.ToString().Split(',').Select(s => new RowDefinition(GridLength.Parse(s))).ToArray());
    }

    public class ColumnDefinitionCollectionTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            => new ColumnDefinitionCollection(value.ToString().Split(',').Select(s => new ColumnDefinition(GridLength.Parse(s))).ToArray());
    }

    public class Grid : Layout
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid), 0d);
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid), 0d);
        public static readonly BindableProperty RowDefinitionsProperty = BindableProperty.Create(nameof(RowDefinitions), typeof(RowDefinitionCollection), typeof(Grid), null,
            defaultValueCreator: b => new RowDefinitionCollection());
        public static readonly BindableProperty ColumnDefinitionsProperty = BindableProperty.Create(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection), typeof(Grid), null,
            defaultValueCreator: b => new ColumnDefinitionCollection());

        public RowDefinitionCollection RowDefinitions { get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty); set => SetValue(RowDefinitionsProperty, value); }
        public ColumnDefinitionCollection ColumnDefinitions { get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); set => SetValue(ColumnDefinitionsProperty, value); }
        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
        public static int GetRowSpan(BindableObject bindable) => (int)bindable.GetValue(RowSpanProperty);
        public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        public int GetRow(IView view) => view is BindableObject b ? GetRow(b) : 0;
        public int GetColumn(IView view) => view is BindableObject b ? GetColumn(b) : 0;
        public int GetRowSpan(IView view) => view is BindableObject b ? GetRowSpan(b) : 1;
        public int GetColumnSpan(IView view) => view is BindableObject b ? GetColumnSpan(b) : 1;
        public void SetRow(IView view, int row) { if (view is BindableObject b) SetRow(b, row); }
        public void SetColumn(IView view, int col) { if (view is BindableObject b) SetColumn(b, col); }
        public void SetRowSpan(IView view, int span) { if (view is BindableObject b) SetRowSpan(b, span); }
        public void SetColumnSpan(IView view, int span) { if (view is BindableObject b) SetColumnSpan(b, span); }

        public void AddRowDefinition(RowDefinition rowDefinition) => RowDefinitions.Add(rowDefinition);
        public void AddColumnDefinition(ColumnDefinition columnDefinition) => ColumnDefinitions.Add(columnDefinition);
    }

    public static class GridExtensions
    {
        /// <summary>
        /// Negative rows or columns are stored as given, and a null view is silently dropped,
        /// because Grid.Add ignores null. MAUI's extension throws ArgumentNullException for a null
        /// view and ArgumentOutOfRangeException for a negative row or column. AddWithSpan below
        /// likewise does none of MAUI's argument checks.
        /// </summary>
        public static void Add(this Grid grid, IView view, int column = 0, int row = 0)
        {
            grid.SetRow(view, row);
            grid.SetColumn(view, column);
            grid.Add(view);
        }

        public static void AddWithSpan(this Grid grid, IView view, int row = 0, int column = 0, int rowSpan = 1, int columnSpan = 1)
        {
            grid.SetRow(view, row);
            grid.SetColumn(view, column);
            grid.SetRowSpan(view, rowSpan);
            grid.SetColumnSpan(view, columnSpan);
            grid.Add(view);
        }
    }

    public class AbsoluteLayout : Layout
    {
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout), AbsoluteLayoutFlags.None);
        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rect), typeof(AbsoluteLayout), new Rect(0, 0, -1, -1));
        public static double AutoSize => -1;

        public static AbsoluteLayoutFlags GetLayoutFlags(BindableObject bindable) => (AbsoluteLayoutFlags)bindable.GetValue(LayoutFlagsProperty);
        public static Rect GetLayoutBounds(BindableObject bindable) => (Rect)bindable.GetValue(LayoutBoundsProperty);
        public static void SetLayoutFlags(BindableObject bindable, AbsoluteLayoutFlags flags) => bindable.SetValue(LayoutFlagsProperty, flags);
        public static void SetLayoutBounds(BindableObject bindable, Rect bounds) => bindable.SetValue(LayoutBoundsProperty, bounds);
        public void SetLayoutFlags(IView view, AbsoluteLayoutFlags flags) { if (view is BindableObject b) SetLayoutFlags(b, flags); }
        public void SetLayoutBounds(IView view, Rect bounds) { if (view is BindableObject b) SetLayoutBounds(b, bounds); }
        public AbsoluteLayoutFlags GetLayoutFlags(IView view) => view is BindableObject b ? GetLayoutFlags(b) : AbsoluteLayoutFlags.None;
        public Rect GetLayoutBounds(IView view) => view is BindableObject b ? GetLayoutBounds(b) : default;
    }

    public class FlexLayout : Layout
    {
        public static readonly BindableProperty DirectionProperty = BindableProperty.Create(nameof(Direction), typeof(FlexDirection), typeof(FlexLayout), FlexDirection.Row);
        public static readonly BindableProperty JustifyContentProperty = BindableProperty.Create(nameof(JustifyContent), typeof(FlexJustify), typeof(FlexLayout), FlexJustify.Start);
        public static readonly BindableProperty AlignContentProperty = BindableProperty.Create(nameof(AlignContent), typeof(FlexAlignContent), typeof(FlexLayout), FlexAlignContent.Stretch);
        public static readonly BindableProperty AlignItemsProperty = BindableProperty.Create(nameof(AlignItems), typeof(FlexAlignItems), typeof(FlexLayout), FlexAlignItems.Stretch);
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(FlexPosition), typeof(FlexLayout), FlexPosition.Relative);
        public static readonly BindableProperty WrapProperty = BindableProperty.Create(nameof(Wrap), typeof(FlexWrap), typeof(FlexLayout), FlexWrap.NoWrap);
        public static readonly BindableProperty OrderProperty = BindableProperty.CreateAttached("Order", typeof(int), typeof(FlexLayout), 0);
        public static readonly BindableProperty GrowProperty = BindableProperty.CreateAttached("Grow", typeof(float), typeof(FlexLayout), 0f);
        public static readonly BindableProperty ShrinkProperty = BindableProperty.CreateAttached("Shrink", typeof(float), typeof(FlexLayout), 1f);
        public static readonly BindableProperty AlignSelfProperty = BindableProperty.CreateAttached("AlignSelf", typeof(FlexAlignSelf), typeof(FlexLayout), FlexAlignSelf.Auto);
        public static readonly BindableProperty BasisProperty = BindableProperty.CreateAttached("Basis", typeof(FlexBasis), typeof(FlexLayout), FlexBasis.Auto);

        public FlexDirection Direction { get => (FlexDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public FlexJustify JustifyContent { get => (FlexJustify)GetValue(JustifyContentProperty); set => SetValue(JustifyContentProperty, value); }
        public FlexAlignContent AlignContent { get => (FlexAlignContent)GetValue(AlignContentProperty); set => SetValue(AlignContentProperty, value); }
        public FlexAlignItems AlignItems { get => (FlexAlignItems)GetValue(AlignItemsProperty); set => SetValue(AlignItemsProperty, value); }
        public FlexPosition Position { get => (FlexPosition)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public FlexWrap Wrap { get => (FlexWrap)GetValue(WrapProperty); set => SetValue(WrapProperty, value); }

        public static int GetOrder(BindableObject bindable) => (int)bindable.GetValue(OrderProperty);
        public static void SetOrder(BindableObject bindable, int value) => bindable.SetValue(OrderProperty, value);
        public static float GetGrow(BindableObject bindable) => (float)bindable.GetValue(GrowProperty);
        public static void SetGrow(BindableObject bindable, float value) => bindable.SetValue(GrowProperty, value);
        public static float GetShrink(BindableObject bindable) => (float)bindable.GetValue(ShrinkProperty);
        public static void SetShrink(BindableObject bindable, float value) => bindable.SetValue(ShrinkProperty, value);
        public static FlexAlignSelf GetAlignSelf(BindableObject bindable) => (FlexAlignSelf)bindable.GetValue(AlignSelfProperty);
        public static void SetAlignSelf(BindableObject bindable, FlexAlignSelf value) => bindable.SetValue(AlignSelfProperty, value);
        public static FlexBasis GetBasis(BindableObject bindable) => (FlexBasis)bindable.GetValue(BasisProperty);
        public static void SetBasis(BindableObject bindable, FlexBasis value) => bindable.SetValue(BasisProperty, value);
    }

    public static class BindableLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.CreateAttached("ItemsSource", typeof(IEnumerable), typeof(Layout), null,
            propertyChanged: (b, o, n) => Refresh(b));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.CreateAttached("ItemTemplate", typeof(DataTemplate), typeof(Layout), null,
            propertyChanged: (b, o, n) => Refresh(b));
        public static readonly BindableProperty ItemTemplateSelectorProperty = BindableProperty.CreateAttached("ItemTemplateSelector", typeof(DataTemplateSelector), typeof(Layout), null,
            propertyChanged: (b, o, n) => Refresh(b));
        /// <summary>
        /// EmptyView and EmptyViewTemplate are only stored: Refresh never reads them, so an empty
        /// or null source leaves the layout with no children. MAUI shows the empty view in that
        /// case.
        /// </summary>
        public static readonly BindableProperty EmptyViewProperty = BindableProperty.CreateAttached("EmptyView", typeof(object), typeof(Layout), null);
        public static readonly BindableProperty EmptyViewTemplateProperty = BindableProperty.CreateAttached("EmptyViewTemplate", typeof(DataTemplate), typeof(Layout), null);

        public static IEnumerable GetItemsSource(BindableObject b) => (IEnumerable)b.GetValue(ItemsSourceProperty);
        public static void SetItemsSource(BindableObject b, IEnumerable value) => b.SetValue(ItemsSourceProperty, value);
        public static DataTemplate GetItemTemplate(BindableObject b) => (DataTemplate)b.GetValue(ItemTemplateProperty);
        public static void SetItemTemplate(BindableObject b, DataTemplate value) => b.SetValue(ItemTemplateProperty, value);
        public static DataTemplateSelector GetItemTemplateSelector(BindableObject b) => (DataTemplateSelector)b.GetValue(ItemTemplateSelectorProperty);
        public static void SetItemTemplateSelector(BindableObject b, DataTemplateSelector value) => b.SetValue(ItemTemplateSelectorProperty, value);
        public static object GetEmptyView(BindableObject b) => b.GetValue(EmptyViewProperty);
        public static void SetEmptyView(BindableObject b, object value) => b.SetValue(EmptyViewProperty, value);
        public static DataTemplate GetEmptyViewTemplate(BindableObject b) => (DataTemplate)b.GetValue(EmptyViewTemplateProperty);
        public static void SetEmptyViewTemplate(BindableObject b, DataTemplate value) => b.SetValue(EmptyViewTemplateProperty, value);

        /// <summary>Creates one child per item from the template, as MAUI does (the items are the children's BindingContext).</summary>
        static void Refresh(BindableObject bindable)
        {
            if (bindable is not Layout layout) return;
            var source = GetItemsSource(layout);
            var template = (DataTemplate)GetItemTemplateSelector(layout) ?? GetItemTemplate(layout);
            if (source is System.Collections.Specialized.INotifyCollectionChanged ncc && !subscribed.TryGetValue(layout, out _))
            {
                subscribed.Add(layout, ncc);
                ncc.CollectionChanged += (s, e) => { if (ReferenceEquals(GetItemsSource(layout), s)) Refresh(layout); };
            }
            // Each refresh, including one raised by any change to an observable source, clears
            // every child and rebuilds them all from the source. MAUI's bindable layout applies
            // each add, remove, replace or move to the matching children instead of rebuilding.
            layout.Clear();
            if (source == null || template == null) return;
            foreach (var item in source)
            {
                var t = template is DataTemplateSelector selector ? selector.SelectTemplate(item, layout) : template;
                if (t?.CreateContent() is View view)
                {
                    view.BindingContext = item;
                    layout.Add(view);
                }
            }
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Layout, object> subscribed = new();
    }
}

namespace Microsoft.Maui.Layouts
{
    [Flags]
    public enum AbsoluteLayoutFlags
    {
        None = 0, XProportional = 1, YProportional = 2, WidthProportional = 4, HeightProportional = 8,
        PositionProportional = 3, SizeProportional = 12, All = -1,
    }

    public enum FlexDirection { Column, ColumnReverse, Row, RowReverse }
    public enum FlexJustify { Start = 1, Center = 2, End = 3, SpaceBetween = 4, SpaceAround = 5, SpaceEvenly = 6 }
    public enum FlexAlignContent { Stretch = 1, Center = 2, Start = 3, End = 4, SpaceBetween = 5, SpaceAround = 6, SpaceEvenly = 7 }
    public enum FlexAlignItems { Stretch = 1, Center = 2, Start = 3, End = 4 }
    public enum FlexAlignSelf { Auto = 0, Stretch = 1, Center = 2, Start = 3, End = 4 }
    public enum FlexPosition { Relative, Absolute }
    public enum FlexWrap { NoWrap, Wrap, Reverse }

    public struct FlexBasis
    {
        public static FlexBasis Auto = new FlexBasis(-1, false);
        public FlexBasis(float length, bool isRelative = false) { Length = length; IsRelative = isRelative; }
        public float Length { get; }
        public bool IsRelative { get; }
        public static implicit operator FlexBasis(float length) => new FlexBasis(length);
    }

    public interface ILayoutManager
    {
        Graphics.Size Measure(double widthConstraint, double heightConstraint);
        Graphics.Size ArrangeChildren(Graphics.Rect bounds);
    }
}
