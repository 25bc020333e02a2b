// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): CollectionView, CarouselView, ListView and cells, SwipeView,
// gestures, menu items; selection keeps SelectedItem(s) and raises SelectionChanged; nothing is virtualised or drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    public enum SelectionMode { None, Single, Multiple }
    public enum ItemsLayoutOrientation { Vertical, Horizontal }
    public enum ItemSizingStrategy { MeasureAllItems, MeasureFirstItem }
    public enum ItemsUpdatingScrollMode { KeepItemsInView, KeepScrollOffset, KeepLastItemInView }
    public enum SnapPointsType { None, Mandatory, MandatorySingle }
    public enum SnapPointsAlignment { Start, Center, End }

    public interface IItemsLayout { }

    [System.ComponentModel.TypeConverter(typeof(ItemsLayoutTypeConverter))]
    public abstract class ItemsLayout : BindableObject, IItemsLayout
    {
        public static readonly BindableProperty SnapPointsAlignmentProperty = BP.Create<SnapPointsAlignment>(nameof(SnapPointsAlignment), typeof(ItemsLayout));
        public static readonly BindableProperty SnapPointsTypeProperty = BP.Create<SnapPointsType>(nameof(SnapPointsType), typeof(ItemsLayout));
        protected ItemsLayout(ItemsLayoutOrientation orientation) => Orientation = orientation;
        public ItemsLayoutOrientation Orientation { get; }
        public SnapPointsAlignment SnapPointsAlignment { get => (SnapPointsAlignment)GetValue(SnapPointsAlignmentProperty); set => SetValue(SnapPointsAlignmentProperty, value); }
        public SnapPointsType SnapPointsType { get => (SnapPointsType)GetValue(SnapPointsTypeProperty); set => SetValue(SnapPointsTypeProperty, value); }
    }

    public class LinearItemsLayout : ItemsLayout
    {
        public static readonly IItemsLayout Vertical = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
        public static readonly IItemsLayout Horizontal = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
        public static readonly IItemsLayout CarouselVertical = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
        public static readonly IItemsLayout CarouselDefault = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
        public static readonly BindableProperty ItemSpacingProperty = BP.Create<double>(nameof(ItemSpacing), typeof(LinearItemsLayout));
        public LinearItemsLayout(ItemsLayoutOrientation orientation) : base(orientation) { }
        public double ItemSpacing { get => (double)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
    }

    public class GridItemsLayout : ItemsLayout
    {
        public static readonly BindableProperty SpanProperty = BP.Create<int>(nameof(Span), typeof(GridItemsLayout), 1);
        public static readonly BindableProperty VerticalItemSpacingProperty = BP.Create<double>(nameof(VerticalItemSpacing), typeof(GridItemsLayout));
        public static readonly BindableProperty HorizontalItemSpacingProperty = BP.Create<double>(nameof(HorizontalItemSpacing), typeof(GridItemsLayout));
        public GridItemsLayout(ItemsLayoutOrientation orientation) : base(orientation) { }
        public GridItemsLayout(int span, ItemsLayoutOrientation orientation) : base(orientation) => Span = span;
        public int Span { get => (int)GetValue(SpanProperty); set => SetValue(SpanProperty, value); }
        public double VerticalItemSpacing { get => (double)GetValue(VerticalItemSpacingProperty); set => SetValue(VerticalItemSpacingProperty, value); }
        public double HorizontalItemSpacing { get => (double)GetValue(HorizontalItemSpacingProperty); set => SetValue(HorizontalItemSpacingProperty, value); }
    }

    public class ItemsLayoutTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            var s = value?.ToString() ?? "";
            var parts = s.Split(',', StringSplitOptions.TrimEntries);
            var span = parts.Length > 1 && int.TryParse(parts[1], out var n) ? n : 1;
            // Any name not listed below, VerticalList included, gives a vertical list here. MAUI
            // throws for a string it does not recognise.
            return parts[0] switch
            {
                "HorizontalList" => new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                "VerticalGrid" => new GridItemsLayout(span, ItemsLayoutOrientation.Vertical),
                "HorizontalGrid" => new GridItemsLayout(span, ItemsLayoutOrientation.Horizontal),
                _ => new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
            };
        }
    }

    public class ItemsViewScrolledEventArgs : EventArgs
    {
        public double HorizontalDelta { get; set; }
        public double VerticalDelta { get; set; }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public int FirstVisibleItemIndex { get; set; }
        public int CenterItemIndex { get; set; }
        public int LastVisibleItemIndex { get; set; }
    }

    public class ScrollToRequestEventArgs : EventArgs
    {
        public int Index { get; set; }
        public object Item { get; set; }
        public ScrollToPosition ScrollToPosition { get; set; }
        public bool IsAnimated { get; set; }
    }

    public abstract class ItemsView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<IEnumerable>(nameof(ItemsSource), typeof(ItemsView));
        public static readonly BindableProperty ItemTemplateProperty = BP.Create<DataTemplate>(nameof(ItemTemplate), typeof(ItemsView));
        public static readonly BindableProperty EmptyViewProperty = BP.Create<object>(nameof(EmptyView), typeof(ItemsView));
        public static readonly BindableProperty EmptyViewTemplateProperty = BP.Create<DataTemplate>(nameof(EmptyViewTemplate), typeof(ItemsView));
        public static readonly BindableProperty RemainingItemsThresholdProperty = BP.Create<int>(nameof(RemainingItemsThreshold), typeof(ItemsView), -1);
        public static readonly BindableProperty RemainingItemsThresholdReachedCommandProperty = BP.Create<ICommand>(nameof(RemainingItemsThresholdReachedCommand), typeof(ItemsView));
        public static readonly BindableProperty RemainingItemsThresholdReachedCommandParameterProperty = BP.Create<object>(nameof(RemainingItemsThresholdReachedCommandParameter), typeof(ItemsView));
        public static readonly BindableProperty HorizontalScrollBarVisibilityProperty = BP.Create<ScrollBarVisibility>(nameof(HorizontalScrollBarVisibility), typeof(ItemsView));
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BP.Create<ScrollBarVisibility>(nameof(VerticalScrollBarVisibility), typeof(ItemsView));
        public static readonly BindableProperty ItemsUpdatingScrollModeProperty = BP.Create<ItemsUpdatingScrollMode>(nameof(ItemsUpdatingScrollMode), typeof(ItemsView));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object EmptyView { get => GetValue(EmptyViewProperty); set => SetValue(EmptyViewProperty, value); }
        public DataTemplate EmptyViewTemplate { get => (DataTemplate)GetValue(EmptyViewTemplateProperty); set => SetValue(EmptyViewTemplateProperty, value); }
        public int RemainingItemsThreshold { get => (int)GetValue(RemainingItemsThresholdProperty); set => SetValue(RemainingItemsThresholdProperty, value); }
        public ICommand RemainingItemsThresholdReachedCommand { get => (ICommand)GetValue(RemainingItemsThresholdReachedCommandProperty); set => SetValue(RemainingItemsThresholdReachedCommandProperty, value); }
        public object RemainingItemsThresholdReachedCommandParameter { get => GetValue(RemainingItemsThresholdReachedCommandParameterProperty); set => SetValue(RemainingItemsThresholdReachedCommandParameterProperty, value); }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); set => SetValue(HorizontalScrollBarVisibilityProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public ItemsUpdatingScrollMode ItemsUpdatingScrollMode { get => (ItemsUpdatingScrollMode)GetValue(ItemsUpdatingScrollModeProperty); set => SetValue(ItemsUpdatingScrollModeProperty, value); }

        public event EventHandler<ItemsViewScrolledEventArgs> Scrolled;
        public event EventHandler<ScrollToRequestEventArgs> ScrollToRequested;
        public event EventHandler RemainingItemsThresholdReached;

        /// <summary>
        /// The groupIndex and group arguments are dropped because these event args have no group
        /// fields. MAUI's scroll request carries the group as well.
        /// </summary>
        public void ScrollTo(int index, int groupIndex = -1, ScrollToPosition position = ScrollToPosition.MakeVisible, bool animate = true)
            => ScrollToRequested?.Invoke(this, new ScrollToRequestEventArgs { Index = index, ScrollToPosition = position, IsAnimated = animate });

        public void ScrollTo(object item, object group = null, ScrollToPosition position = ScrollToPosition.MakeVisible, bool animate = true)
            => ScrollToRequested?.Invoke(this, new ScrollToRequestEventArgs { Item = item, ScrollToPosition = position, IsAnimated = animate });

        /// <summary>
        /// Nothing scrolls in this stub, so Scrolled and RemainingItemsThresholdReached are raised
        /// only when code calls SendScrolled or SendRemainingItemsThresholdReached. In MAUI the
        /// platform raises them as the user scrolls.
        /// </summary>
        public void SendScrolled(ItemsViewScrolledEventArgs e) => Scrolled?.Invoke(this, e);

        public void SendRemainingItemsThresholdReached()
        {
            RemainingItemsThresholdReached?.Invoke(this, EventArgs.Empty);
            if (RemainingItemsThresholdReachedCommand?.CanExecute(RemainingItemsThresholdReachedCommandParameter) == true)
                RemainingItemsThresholdReachedCommand.Execute(RemainingItemsThresholdReachedCommandParameter);
        }
    }

    public class StructuredItemsView : ItemsView
    {
        public static readonly BindableProperty HeaderProperty = BP.Create<object>(nameof(Header), typeof(StructuredItemsView));
        public static readonly BindableProperty HeaderTemplateProperty = BP.Create<DataTemplate>(nameof(HeaderTemplate), typeof(StructuredItemsView));
        public static readonly BindableProperty FooterProperty = BP.Create<object>(nameof(Footer), typeof(StructuredItemsView));
        public static readonly BindableProperty FooterTemplateProperty = BP.Create<DataTemplate>(nameof(FooterTemplate), typeof(StructuredItemsView));
        public static readonly BindableProperty ItemsLayoutProperty = BindableProperty.Create(nameof(ItemsLayout), typeof(IItemsLayout), typeof(StructuredItemsView), null,
            defaultValueCreator: b => new LinearItemsLayout(ItemsLayoutOrientation.Vertical));
        public static readonly BindableProperty ItemSizingStrategyProperty = BP.Create<ItemSizingStrategy>(nameof(ItemSizingStrategy), typeof(StructuredItemsView));

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public object Footer { get => GetValue(FooterProperty); set => SetValue(FooterProperty, value); }
        public DataTemplate FooterTemplate { get => (DataTemplate)GetValue(FooterTemplateProperty); set => SetValue(FooterTemplateProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(ItemsLayoutTypeConverter))]
        public IItemsLayout ItemsLayout { get => (IItemsLayout)GetValue(ItemsLayoutProperty); set => SetValue(ItemsLayoutProperty, value); }
        public ItemSizingStrategy ItemSizingStrategy { get => (ItemSizingStrategy)GetValue(ItemSizingStrategyProperty); set => SetValue(ItemSizingStrategyProperty, value); }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object previousSelection, object currentSelection)
        {
            PreviousSelection = previousSelection == null ? new List<object>() : new List<object> { previousSelection };
            CurrentSelection = currentSelection == null ? new List<object>() : new List<object> { currentSelection };
        }

        public SelectionChangedEventArgs(IList<object> previousSelection, IList<object> currentSelection)
        {
            PreviousSelection = new List<object>(previousSelection ?? new List<object>());
            CurrentSelection = new List<object>(currentSelection ?? new List<object>());
        }

        public IReadOnlyList<object> PreviousSelection { get; }
        public IReadOnlyList<object> CurrentSelection { get; }
    }

    public class SelectableItemsView : StructuredItemsView
    {
        public static readonly BindableProperty SelectionModeProperty = BP.Create<SelectionMode>(nameof(SelectionMode), typeof(SelectableItemsView));
        public static readonly BindableProperty SelectedItemProperty = BP.Create<object>(nameof(SelectedItem), typeof(SelectableItemsView), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((SelectableItemsView)b).OnSelectedItemChanged(o, n));
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(IList<object>), typeof(SelectableItemsView), null,
            BindingMode.OneWay, defaultValueCreator: b =>
            {
                var items = new ObservableCollection<object>();
                items.CollectionChanged += (s, e) => ((SelectableItemsView)b).OnSelectedItemsCollectionChanged(items, e);
                return items;
            },
            propertyChanged: (b, o, n) => ((SelectableItemsView)b).OnSelectedItemsSet((IList<object>)o, (IList<object>)n));
        public static readonly BindableProperty SelectionChangedCommandProperty = BP.Create<ICommand>(nameof(SelectionChangedCommand), typeof(SelectableItemsView));
        public static readonly BindableProperty SelectionChangedCommandParameterProperty = BP.Create<object>(nameof(SelectionChangedCommandParameter), typeof(SelectableItemsView));

        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public IList<object> SelectedItems { get => (IList<object>)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
        public ICommand SelectionChangedCommand { get => (ICommand)GetValue(SelectionChangedCommandProperty); set => SetValue(SelectionChangedCommandProperty, value); }
        public object SelectionChangedCommandParameter { get => GetValue(SelectionChangedCommandParameterProperty); set => SetValue(SelectionChangedCommandParameterProperty, value); }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        bool updatingSelection;

        public void UpdateSelectedItems(IList<object> newSelection)
        {
            var previous = SelectedItems.ToList();
            updatingSelection = true;
            try
            {
                SelectedItems.Clear();
                foreach (var item in newSelection) SelectedItems.Add(item);
            }
            finally { updatingSelection = false; }
            RaiseSelectionChanged(new SelectionChangedEventArgs(previous, SelectedItems.ToList()));
        }

        /// <summary>As in MAUI, adding to or removing from SelectedItems (multiple selection) raises SelectionChanged.</summary>
        void OnSelectedItemsCollectionChanged(IList<object> items, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (updatingSelection || !ReferenceEquals(items, GetValue(SelectedItemsProperty))) return;
            var current = items.ToList();
            var previous = current.Except(e.NewItems?.Cast<object>() ?? Enumerable.Empty<object>()).Concat(e.OldItems?.Cast<object>() ?? Enumerable.Empty<object>()).ToList();
            RaiseSelectionChanged(new SelectionChangedEventArgs(previous, current));
        }

        void OnSelectedItemChanged(object oldValue, object newValue)
        {
            if (SelectionMode == SelectionMode.Multiple) return;
            RaiseSelectionChanged(new SelectionChangedEventArgs(oldValue, newValue));
        }

        void OnSelectedItemsSet(IList<object> oldValue, IList<object> newValue)
        {
            if (oldValue == null) return;
            RaiseSelectionChanged(new SelectionChangedEventArgs(oldValue, newValue));
        }

        protected virtual void OnSelectionChanged(SelectionChangedEventArgs args) { }

        void RaiseSelectionChanged(SelectionChangedEventArgs args)
        {
            OnSelectionChanged(args);
            SelectionChanged?.Invoke(this, args);
            if (SelectionChangedCommand?.CanExecute(SelectionChangedCommandParameter) == true)
                SelectionChangedCommand.Execute(SelectionChangedCommandParameter);
        }
    }

    public class GroupableItemsView : SelectableItemsView
    {
        public static readonly BindableProperty IsGroupedProperty = BP.Create<bool>(nameof(IsGrouped), typeof(GroupableItemsView));
        public static readonly BindableProperty GroupHeaderTemplateProperty = BP.Create<DataTemplate>(nameof(GroupHeaderTemplate), typeof(GroupableItemsView));
        public static readonly BindableProperty GroupFooterTemplateProperty = BP.Create<DataTemplate>(nameof(GroupFooterTemplate), typeof(GroupableItemsView));
        public bool IsGrouped { get => (bool)GetValue(IsGroupedProperty); set => SetValue(IsGroupedProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public DataTemplate GroupFooterTemplate { get => (DataTemplate)GetValue(GroupFooterTemplateProperty); set => SetValue(GroupFooterTemplateProperty, value); }
    }

    public class ReorderableItemsView : GroupableItemsView
    {
        public static readonly BindableProperty CanMixGroupsProperty = BP.Create<bool>(nameof(CanMixGroups), typeof(ReorderableItemsView));
        public static readonly BindableProperty CanReorderItemsProperty = BP.Create<bool>(nameof(CanReorderItems), typeof(ReorderableItemsView));
        public bool CanMixGroups { get => (bool)GetValue(CanMixGroupsProperty); set => SetValue(CanMixGroupsProperty, value); }
        public bool CanReorderItems { get => (bool)GetValue(CanReorderItemsProperty); set => SetValue(CanReorderItemsProperty, value); }
        public event EventHandler ReorderCompleted;
    }

    public class CollectionView : ReorderableItemsView { }

    public class CurrentItemChangedEventArgs : EventArgs
    {
        public CurrentItemChangedEventArgs(object previousItem, object currentItem) { PreviousItem = previousItem; CurrentItem = currentItem; }
        public object PreviousItem { get; }
        public object CurrentItem { get; }
    }

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int previousPosition, int currentPosition) { PreviousPosition = previousPosition; CurrentPosition = currentPosition; }
        public int PreviousPosition { get; }
        public int CurrentPosition { get; }
    }

    public class CarouselView : ItemsView
    {
        public const string CurrentItemVisualState = "CurrentItem";
        public const string NextItemVisualState = "NextItem";
        public const string PreviousItemVisualState = "PreviousItem";
        public const string DefaultItemVisualState = "DefaultItem";

        public static readonly BindableProperty LoopProperty = BP.Create<bool>(nameof(Loop), typeof(CarouselView), true);
        public static readonly BindableProperty PeekAreaInsetsProperty = BP.Create<Thickness>(nameof(PeekAreaInsets), typeof(CarouselView));
        public static readonly BindableProperty IsSwipeEnabledProperty = BP.Create<bool>(nameof(IsSwipeEnabled), typeof(CarouselView), true);
        public static readonly BindableProperty IsScrollAnimatedProperty = BP.Create<bool>(nameof(IsScrollAnimated), typeof(CarouselView), true);
        public static readonly BindableProperty IsBounceEnabledProperty = BP.Create<bool>(nameof(IsBounceEnabled), typeof(CarouselView), true);
        public static readonly BindableProperty IndicatorViewProperty = BP.Create<IndicatorView>(nameof(IndicatorView), typeof(CarouselView),
            changed: (b, o, n) => { if (n is IndicatorView iv) { iv.SetBinding(IndicatorView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: b)); iv.SetBinding(IndicatorView.PositionProperty, new Binding(nameof(Position), source: b)); } });
        public static readonly BindableProperty CurrentItemProperty = BP.Create<object>(nameof(CurrentItem), typeof(CarouselView), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((CarouselView)b).OnCurrentItemChanged(o, n));
        public static readonly BindableProperty PositionProperty = BP.Create<int>(nameof(Position), typeof(CarouselView), 0, BindingMode.TwoWay,
            changed: (b, o, n) => ((CarouselView)b).OnPositionChanged((int)o, (int)n));
        public static readonly BindableProperty ItemsLayoutProperty = BindableProperty.Create(nameof(ItemsLayout), typeof(LinearItemsLayout), typeof(CarouselView), null,
            defaultValueCreator: b => new LinearItemsLayout(ItemsLayoutOrientation.Horizontal));

        public bool Loop { get => (bool)GetValue(LoopProperty); set => SetValue(LoopProperty, value); }
        public Thickness PeekAreaInsets { get => (Thickness)GetValue(PeekAreaInsetsProperty); set => SetValue(PeekAreaInsetsProperty, value); }
        public bool IsSwipeEnabled { get => (bool)GetValue(IsSwipeEnabledProperty); set => SetValue(IsSwipeEnabledProperty, value); }
        public bool IsScrollAnimated { get => (bool)GetValue(IsScrollAnimatedProperty); set => SetValue(IsScrollAnimatedProperty, value); }
        public bool IsBounceEnabled { get => (bool)GetValue(IsBounceEnabledProperty); set => SetValue(IsBounceEnabledProperty, value); }
        public IndicatorView IndicatorView { get => (IndicatorView)GetValue(IndicatorViewProperty); set => SetValue(IndicatorViewProperty, value); }
        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public LinearItemsLayout ItemsLayout { get => (LinearItemsLayout)GetValue(ItemsLayoutProperty); set => SetValue(ItemsLayoutProperty, value); }
        /// <summary>
        /// Never set here, so it always reads false. In MAUI it is true while the user drags the
        /// carousel.
        /// </summary>
        public bool IsDragging { get; private set; }

        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;
        public event EventHandler<PositionChangedEventArgs> PositionChanged;

        void OnCurrentItemChanged(object oldItem, object newItem)
        {
            var items = ItemsSource?.Cast<object>().ToList();
            var index = items?.IndexOf(newItem) ?? -1;
            if (index >= 0 && index != Position) Position = index;
            CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(oldItem, newItem));
        }

        void OnPositionChanged(int oldPosition, int newPosition)
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items != null && newPosition >= 0 && newPosition < items.Count && !Equals(CurrentItem, items[newPosition]))
                CurrentItem = items[newPosition];
            PositionChanged?.Invoke(this, new PositionChangedEventArgs(oldPosition, newPosition));
        }
    }

    // ---------- ListView and cells ----------

    public enum ListViewSelectionMode { None, Single }
    public enum ListViewCachingStrategy { RetainElement = 0, RecycleElement = 1, RecycleElementAndDataTemplate = 3 }
    public enum SeparatorVisibility { Default, None }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex) { Group = group; Item = item; ItemIndex = itemIndex; }
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemVisibilityEventArgs : EventArgs
    {
        public ItemVisibilityEventArgs(object item, int itemIndex) { Item = item; ItemIndex = itemIndex; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public abstract class ItemsView<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<IEnumerable>(nameof(ItemsSource), typeof(ItemsView<TVisual>));
        public static readonly BindableProperty ItemTemplateProperty = BP.Create<DataTemplate>(nameof(ItemTemplate), typeof(ItemsView<TVisual>));
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
    }

    public class ListView : ItemsView<Cell>
    {
        public static readonly BindableProperty SelectedItemProperty = BP.Create<object>(nameof(SelectedItem), typeof(ListView), null, BindingMode.OneWayToSource,
            changed: (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n, ((ListView)b).IndexOf(n))));
        public static readonly BindableProperty SelectionModeProperty = BP.Create<ListViewSelectionMode>(nameof(SelectionMode), typeof(ListView), ListViewSelectionMode.Single);
        public static readonly BindableProperty HasUnevenRowsProperty = BP.Create<bool>(nameof(HasUnevenRows), typeof(ListView));
        public static readonly BindableProperty RowHeightProperty = BP.Create<int>(nameof(RowHeight), typeof(ListView), -1);
        public static readonly BindableProperty IsPullToRefreshEnabledProperty = BP.Create<bool>(nameof(IsPullToRefreshEnabled), typeof(ListView));
        public static readonly BindableProperty IsRefreshingProperty = BP.Create<bool>(nameof(IsRefreshing), typeof(ListView), false, BindingMode.TwoWay);
        public static readonly BindableProperty RefreshCommandProperty = BP.Create<ICommand>(nameof(RefreshCommand), typeof(ListView));
        public static readonly BindableProperty HeaderProperty = BP.Create<object>(nameof(Header), typeof(ListView));
        public static readonly BindableProperty HeaderTemplateProperty = BP.Create<DataTemplate>(nameof(HeaderTemplate), typeof(ListView));
        public static readonly BindableProperty FooterProperty = BP.Create<object>(nameof(Footer), typeof(ListView));
        public static readonly BindableProperty FooterTemplateProperty = BP.Create<DataTemplate>(nameof(FooterTemplate), typeof(ListView));
        public static readonly BindableProperty SeparatorVisibilityProperty = BP.Create<SeparatorVisibility>(nameof(SeparatorVisibility), typeof(ListView));
        public static readonly BindableProperty SeparatorColorProperty = BP.Create<Color>(nameof(SeparatorColor), typeof(ListView));
        public static readonly BindableProperty IsGroupingEnabledProperty = BP.Create<bool>(nameof(IsGroupingEnabled), typeof(ListView));
        public static readonly BindableProperty GroupHeaderTemplateProperty = BP.Create<DataTemplate>(nameof(GroupHeaderTemplate), typeof(ListView));
        public static readonly BindableProperty RefreshControlColorProperty = BP.Create<Color>(nameof(RefreshControlColor), typeof(ListView));
        public static readonly BindableProperty HorizontalScrollBarVisibilityProperty = BP.Create<ScrollBarVisibility>(nameof(HorizontalScrollBarVisibility), typeof(ListView));
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BP.Create<ScrollBarVisibility>(nameof(VerticalScrollBarVisibility), typeof(ListView));

        public ListView() { }
        public ListView(ListViewCachingStrategy strategy) => CachingStrategy = strategy;

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public ListViewSelectionMode SelectionMode { get => (ListViewSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public bool HasUnevenRows { get => (bool)GetValue(HasUnevenRowsProperty); set => SetValue(HasUnevenRowsProperty, value); }
        public int RowHeight { get => (int)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
        public bool IsPullToRefreshEnabled { get => (bool)GetValue(IsPullToRefreshEnabledProperty); set => SetValue(IsPullToRefreshEnabledProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand RefreshCommand { get => (ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public object Footer { get => GetValue(FooterProperty); set => SetValue(FooterProperty, value); }
        public DataTemplate FooterTemplate { get => (DataTemplate)GetValue(FooterTemplateProperty); set => SetValue(FooterTemplateProperty, value); }
        public SeparatorVisibility SeparatorVisibility { get => (SeparatorVisibility)GetValue(SeparatorVisibilityProperty); set => SetValue(SeparatorVisibilityProperty, value); }
        public Color SeparatorColor { get => (Color)GetValue(SeparatorColorProperty); set => SetValue(SeparatorColorProperty, value); }
        public bool IsGroupingEnabled { get => (bool)GetValue(IsGroupingEnabledProperty); set => SetValue(IsGroupingEnabledProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public Color RefreshControlColor { get => (Color)GetValue(RefreshControlColorProperty); set => SetValue(RefreshControlColorProperty, value); }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); set => SetValue(HorizontalScrollBarVisibilityProperty, value); }
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public BindingBase GroupDisplayBinding { get; set; }
        public BindingBase GroupShortNameBinding { get; set; }
        public ListViewCachingStrategy CachingStrategy { get; private set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler Refreshing;
        public event EventHandler<ScrolledEventArgs> Scrolled;
        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;
        public event EventHandler<ItemVisibilityEventArgs> ItemDisappearing;

        int IndexOf(object item) => ItemsSource?.Cast<object>().ToList().IndexOf(item) ?? -1;

        /// <summary>What tapping a row does: ItemTapped, then selection.</summary>
        public void NotifyRowTapped(object item)
        {
            // Group is always null here, and the index comes from the flat ItemsSource. With
            // grouping on, an item inside a group therefore gets -1. MAUI reports the group the
            // tapped item belongs to.
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, IndexOf(item)));
            if (SelectionMode != ListViewSelectionMode.None) SelectedItem = item;
        }

        public void BeginRefresh()
        {
            IsRefreshing = true;
            Refreshing?.Invoke(this, EventArgs.Empty);
            if (RefreshCommand?.CanExecute(null) == true) RefreshCommand.Execute(null);
        }

        public void EndRefresh() => IsRefreshing = false;
        /// <summary>
        /// Both ScrollTo overloads do nothing here, unlike MAUI, which scrolls the list to the
        /// item.
        /// </summary>
        public void ScrollTo(object item, ScrollToPosition position, bool animated) { }
        public void ScrollTo(object item, object group, ScrollToPosition position, bool animated) { }
    }

    public abstract class Cell : Element
    {
        public const int DefaultCellHeight = 40;
        public static readonly BindableProperty IsEnabledProperty = BP.Create<bool>(nameof(IsEnabled), typeof(Cell), true);
        public double Height { get; set; } = -1;
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public IList<MenuItem> ContextActions { get; } = new List<MenuItem>();
        public bool HasContextActions => ContextActions.Count > 0;
        public event EventHandler Tapped;
        public event EventHandler Appearing;
        public event EventHandler Disappearing;
        protected virtual void OnTapped() => Tapped?.Invoke(this, EventArgs.Empty);
        protected virtual void OnAppearing() => Appearing?.Invoke(this, EventArgs.Empty);
        protected virtual void OnDisappearing() => Disappearing?.Invoke(this, EventArgs.Empty);
        public void ForceUpdateSize() { }
    }

    [ContentProperty(nameof(View))]
    public class ViewCell : Cell
    {
        View view;
        public View View
        {
            get => view;
            set
            {
                if (view != null) RemoveLogicalChildInternal(view);
                view = value;
                if (view != null) AddLogicalChildInternal(view);
                OnPropertyChanged();
            }
        }
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(TextCell));
        public static readonly BindableProperty DetailProperty = BP.Create<string>(nameof(Detail), typeof(TextCell));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(TextCell));
        public static readonly BindableProperty DetailColorProperty = BP.Create<Color>(nameof(DetailColor), typeof(TextCell));
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(TextCell));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(TextCell));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Detail { get => (string)GetValue(DetailProperty); set => SetValue(DetailProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color DetailColor { get => (Color)GetValue(DetailColorProperty); set => SetValue(DetailColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    }

    public class ImageCell : TextCell
    {
        public static readonly BindableProperty ImageSourceProperty = BP.Create<ImageSource>(nameof(ImageSource), typeof(ImageCell));
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
    }

    public class SwitchCell : Cell
    {
        public static readonly BindableProperty OnProperty = BP.Create<bool>(nameof(On), typeof(SwitchCell), false, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(SwitchCell));
        public bool On { get => (bool)GetValue(OnProperty); set => SetValue(OnProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    // ---------- SwipeView ----------

    public enum SwipeMode { Reveal, Execute }
    public enum SwipeBehaviorOnInvoked { Auto, Close, RemainOpen }
    public enum OpenSwipeItem { LeftItems, TopItems, RightItems, BottomItems }

    public interface ISwipeItem { }

    public class SwipeItems : ObservableCollection<ISwipeItem>
    {
        public SwipeItems() { }
        public SwipeItems(IEnumerable<ISwipeItem> swipeItems) { foreach (var i in swipeItems) Add(i); }
        public SwipeMode Mode { get; set; }
        public SwipeBehaviorOnInvoked SwipeBehaviorOnInvoked { get; set; }
    }

    public class SwipeItem : MenuItem, ISwipeItem
    {
        public static readonly BindableProperty BackgroundColorProperty = BP.Create<Color>(nameof(BackgroundColor), typeof(SwipeItem));
        public static readonly BindableProperty IsVisibleProperty = BP.Create<bool>(nameof(IsVisible), typeof(SwipeItem), true);
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public event EventHandler<EventArgs> Invoked;
        public void OnInvoked()
        {
            Command?.Execute(CommandParameter);
            Invoked?.Invoke(this, EventArgs.Empty);
            OnClicked();
        }
    }

    public class SwipeItemView : ContentView, ISwipeItem
    {
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(SwipeItemView));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(SwipeItemView));
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event EventHandler<EventArgs> Invoked;
        public void OnInvoked() { Command?.Execute(CommandParameter); Invoked?.Invoke(this, EventArgs.Empty); }
    }

    public class SwipeStartedEventArgs : EventArgs { public SwipeStartedEventArgs(SwipeDirection d) => SwipeDirection = d; public SwipeDirection SwipeDirection { get; } }
    public class SwipeEndedEventArgs : EventArgs { public SwipeEndedEventArgs(SwipeDirection d, bool isOpen) { SwipeDirection = d; IsOpen = isOpen; } public SwipeDirection SwipeDirection { get; } public bool IsOpen { get; } }

    public class SwipeView : ContentView, ISwipeView
    {
        public static readonly BindableProperty ThresholdProperty = BP.Create<double>(nameof(Threshold), typeof(SwipeView));
        public double Threshold { get => (double)GetValue(ThresholdProperty); set => SetValue(ThresholdProperty, value); }
        public SwipeItems LeftItems { get; set; } = new SwipeItems();
        public SwipeItems RightItems { get; set; } = new SwipeItems();
        public SwipeItems TopItems { get; set; } = new SwipeItems();
        public SwipeItems BottomItems { get; set; } = new SwipeItems();
        public event EventHandler<SwipeStartedEventArgs> SwipeStarted;
        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;
        /// <summary>
        /// Open and Close do nothing here, and SwipeStarted and SwipeEnded are never raised. In
        /// MAUI these reveal or hide the swipe items and report the swipe.
        /// </summary>
        public void Open(OpenSwipeItem openSwipeItem, bool animated = true) { }
        public void Close(bool animated = true) { }
    }

    // ---------- Gestures ----------

    public interface IGestureRecognizer : System.ComponentModel.INotifyPropertyChanged { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    [Flags]
    public enum ButtonsMask { Primary = 1, Secondary = 2 }
    public enum GestureStatus { Started = 0, Running = 1, Completed = 2, Canceled = 3 }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) => Parameter = parameter;
        public object Parameter { get; }
        /// <summary>
        /// Never set here, so it reads 0 whichever button tapped. MAUI fills it from the button
        /// that was pressed.
        /// </summary>
        public ButtonsMask Buttons { get; }
        /// <summary>
        /// Always null here. MAUI can return the tap point relative to the given element.
        /// </summary>
        public Point? GetPosition(Element relativeTo) => null;
    }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(TapGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(TapGestureRecognizer));
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BP.Create<int>(nameof(NumberOfTapsRequired), typeof(TapGestureRecognizer), 1);
        public static readonly BindableProperty ButtonsProperty = BP.Create<ButtonsMask>(nameof(Buttons), typeof(TapGestureRecognizer), ButtonsMask.Primary);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public int NumberOfTapsRequired { get => (int)GetValue(NumberOfTapsRequiredProperty); set => SetValue(NumberOfTapsRequiredProperty, value); }
        public ButtonsMask Buttons { get => (ButtonsMask)GetValue(ButtonsProperty); set => SetValue(ButtonsProperty, value); }

        public event EventHandler<TappedEventArgs> Tapped;

        /// <summary>What a tap on the owner does: the Command when it can execute, then Tapped.</summary>
        public void SendTapped(View sender)
        {
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class PanUpdatedEventArgs : EventArgs
    {
        public PanUpdatedEventArgs(GestureStatus type, int gestureId, double totalx, double totaly) { StatusType = type; GestureId = gestureId; TotalX = totalx; TotalY = totaly; }
        public PanUpdatedEventArgs(GestureStatus type, int gestureId) : this(type, gestureId, 0, 0) { }
        public GestureStatus StatusType { get; }
        public int GestureId { get; }
        public double TotalX { get; }
        public double TotalY { get; }
    }

    public class PanGestureRecognizer : GestureRecognizer
    {
        public int TouchPoints { get; set; } = 1;
        public event EventHandler<PanUpdatedEventArgs> PanUpdated;
        /// <summary>
        /// Every update here is reported as Running with the totals passed in. MAUI also sends
        /// Started and then Completed or Canceled around these, so a handler waiting for Completed
        /// never runs with this stub.
        /// </summary>
        public void SendPan(Element sender, double totalX, double totalY, int gestureId) => PanUpdated?.Invoke(sender, new PanUpdatedEventArgs(GestureStatus.Running, gestureId, totalX, totalY));
    }

    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(object parameter, SwipeDirection direction) { Parameter = parameter; Direction = direction; }
        public object Parameter { get; }
        public SwipeDirection Direction { get; }
    }

    public sealed class SwipeGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(SwipeGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(SwipeGestureRecognizer));
        public static readonly BindableProperty DirectionProperty = BP.Create<SwipeDirection>(nameof(Direction), typeof(SwipeGestureRecognizer));
        public static readonly BindableProperty ThresholdProperty = BP.Create<uint>(nameof(Threshold), typeof(SwipeGestureRecognizer), 100u);
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public SwipeDirection Direction { get => (SwipeDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public uint Threshold { get => (uint)GetValue(ThresholdProperty); set => SetValue(ThresholdProperty, value); }
        public event EventHandler<SwipedEventArgs> Swiped;
        public void SendSwipe(View sender, SwipeDirection direction)
        {
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
            Swiped?.Invoke(sender, new SwipedEventArgs(CommandParameter, direction));
        }
    }

    public class PinchGestureUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// These keep their defaults here (scale 1, origin and status zero), and PinchUpdated is
        /// never raised.
        /// </summary>
        public double Scale { get; } = 1;
        public Point ScaleOrigin { get; }
        public GestureStatus Status { get; }
    }

    public sealed class PinchGestureRecognizer : GestureRecognizer
    {
        public event EventHandler<PinchGestureUpdatedEventArgs> PinchUpdated;
    }

    public class PointerEventArgs : EventArgs
    {
        /// <summary>
        /// Always null here. MAUI can give the pointer position.
        /// </summary>
        public Point? GetPosition(Element relativeTo) => null;
    }

    public sealed class PointerGestureRecognizer : GestureRecognizer
    {
        /// <summary>
        /// None of these pointer events is ever raised in this stub.
        /// </summary>
        public event EventHandler<PointerEventArgs> PointerEntered;
        public event EventHandler<PointerEventArgs> PointerExited;
        public event EventHandler<PointerEventArgs> PointerMoved;
        public event EventHandler<PointerEventArgs> PointerPressed;
        public event EventHandler<PointerEventArgs> PointerReleased;
    }

    public class DragStartingEventArgs : EventArgs { public bool Cancel { get; set; } }
    public class DropEventArgs : EventArgs { public bool Handled { get; set; } }
    public class DragEventArgs : EventArgs { }

    public class DragGestureRecognizer : GestureRecognizer
    {
        public bool CanDrag { get; set; } = true;
        /// <summary>
        /// DragStarting, DropCompleted and the drop recognizer's DragOver, DragLeave and Drop are
        /// never raised here. CanDrag and AllowDrop have no effect.
        /// </summary>
        public event EventHandler<DragStartingEventArgs> DragStarting;
        public event EventHandler<DropCompletedEventArgs> DropCompleted;
    }

    public class DropCompletedEventArgs : EventArgs { }

    public class DropGestureRecognizer : GestureRecognizer
    {
        public bool AllowDrop { get; set; } = true;
        public event EventHandler<DragEventArgs> DragOver;
        public event EventHandler<DragEventArgs> DragLeave;
        public event EventHandler<DropEventArgs> Drop;
    }

    // ---------- Menu items ----------

    public class BaseMenuItem : Element { }

    public class MenuItem : BaseMenuItem, IMenuElement
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(MenuItem));
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(MenuItem));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(MenuItem));
        public static readonly BindableProperty IconImageSourceProperty = BP.Create<ImageSource>(nameof(IconImageSource), typeof(MenuItem));
        public static readonly BindableProperty IsDestructiveProperty = BP.Create<bool>(nameof(IsDestructive), typeof(MenuItem));
        public static readonly BindableProperty IsEnabledProperty = BP.Create<bool>(nameof(IsEnabled), typeof(MenuItem), true);
        public static readonly BindableProperty StyleProperty = BP.Create<Style>(nameof(Style), typeof(MenuItem), changed: (b, o, n) => (n as Style)?.Apply(b));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public bool IsDestructive { get => (bool)GetValue(IsDestructiveProperty); set => SetValue(IsDestructiveProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }

        public event EventHandler Clicked;

        protected virtual void OnClicked() => Clicked?.Invoke(this, EventArgs.Empty);

        /// <summary>What selecting the item does: the Command, then Clicked.</summary>
        public void SendClicked()
        {
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
            OnClicked();
        }
    }

    public enum ToolbarItemOrder { Default, Primary, Secondary }

    public class ToolbarItem : MenuItem
    {
        public ToolbarItem() { }
        public ToolbarItem(string name, string icon, Action activated, ToolbarItemOrder order = ToolbarItemOrder.Default, int priority = 0)
        {
            Text = name;
            if (icon != null) IconImageSource = icon;
            if (activated != null) Clicked += (s, e) => activated();
            Order = order;
            Priority = priority;
        }
        public ToolbarItemOrder Order { get; set; }
        public int Priority { get; set; }
    }
}
