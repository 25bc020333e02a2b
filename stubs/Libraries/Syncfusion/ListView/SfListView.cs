// Stand-in for Syncfusion.Maui.ListView (not served here): the list view the app fills in C# or names in XAML,
// with its data source (groups), templates, selection and scrolling calls. No rendering: the visual container
// holds no realized item views; scrolling and refreshing change nothing.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;
using Syncfusion.Maui.DataSource;

namespace Syncfusion.Maui.ListView
{
    public enum SelectionMode
    {
        None,
        Single,
        SingleDeselect,
        Multiple,
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight,
    }

    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).DataSource.Source = (IEnumerable)newValue);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView));
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfListView));
        public static readonly BindableProperty FooterTemplateProperty = BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(SfListView));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);
        public static readonly BindableProperty AutoFitModeProperty = BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public DataTemplate FooterTemplate { get => (DataTemplate)GetValue(FooterTemplateProperty); set => SetValue(FooterTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }

        /// <summary>The items, grouped by the data source's group descriptors.</summary>
        public global::Syncfusion.Maui.DataSource.DataSource DataSource { get; } = new global::Syncfusion.Maui.DataSource.DataSource();

        internal VisualContainer VisualContainer { get; } = new VisualContainer();

        /// <summary>Scrolls to an item (nothing is shown here).</summary>
        public void ScrollTo(object item, ScrollToPosition position, bool animated)
        {
        }

        /// <summary>Redraws the realized items (none here).</summary>
        public void RefreshView()
        {
        }
    }

    /// <summary>The item views a list view has realized.</summary>
    public class VisualContainer : View
    {
        public IList<View> Children { get; } = new List<View>();
    }

    /// <summary>The realized view of a group header.</summary>
    public class ListViewGroupHeaderItem : ContentView
    {
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public object DataItem { get; set; }
    }
}

namespace Syncfusion.Maui.ListView.Helpers
{
    public static class ListViewHelper
    {
        public static VisualContainer GetVisualContainer(this SfListView listView) => listView.VisualContainer;
    }
}
