// Stand-in for Syncfusion.Maui.TabView (not served here): the tab view the multi-step pages use as a wizard
// (tabs added in C#, the selected index bound to the step). No rendering: items and selected index are kept.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.TabView
{
    public class SfTabView : View
    {
        /// <summary>
        /// Changing SelectedIndex raises no event in this stub, while Syncfusion's tab view raises
        /// SelectionChanged when the selected tab changes.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay);
        public static readonly BindableProperty TabBarHeightProperty = BindableProperty.Create(nameof(TabBarHeight), typeof(double), typeof(SfTabView), 48d);
        public static readonly BindableProperty EnableSwipingProperty = BindableProperty.Create(nameof(EnableSwiping), typeof(bool), typeof(SfTabView), false);

        public SfTabView()
        {
            Items.CollectionChanged += (sender, e) =>
            {
                foreach (var item in e.OldItems?.OfType<SfTabItem>() ?? Enumerable.Empty<SfTabItem>())
                {
                    RemoveLogicalChild(item);
                }
                foreach (var item in e.NewItems?.OfType<SfTabItem>() ?? Enumerable.Empty<SfTabItem>())
                {
                    AddLogicalChild(item);
                }
            };
        }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public double TabBarHeight { get => (double)GetValue(TabBarHeightProperty); set => SetValue(TabBarHeightProperty, value); }
        public bool EnableSwiping { get => (bool)GetValue(EnableSwipingProperty); set => SetValue(EnableSwipingProperty, value); }
        public TabItemCollection Items { get; } = new TabItemCollection();
    }

    public class TabItemCollection : ObservableCollection<SfTabItem>
    {
    }

    /// <summary>One tab and its content view.</summary>
    public class SfTabItem : View
    {
        /// <summary>
        /// Only the content is kept, while Syncfusion's tab item also carries a header text and
        /// image.
        /// </summary>
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var item = (SfTabItem)bindable;
                if (oldValue is View oldView)
                {
                    item.RemoveLogicalChild(oldView);
                }
                if (newValue is View newView)
                {
                    item.AddLogicalChild(newView);
                }
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }
}
