// Stand-in for Syncfusion.Maui.Buttons (not served here): SfButton, SfCheckBox and the segmented control with its
// items and styles, as the app builds them in C# or names them in XAML. No rendering: properties keep their values.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;
using System.Windows.Input;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Buttons
{
    public class SfButton : ButtonBase
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfButton));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SfButton));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(DataTemplate), typeof(SfButton));

        /// <summary>
        /// Never raised in this stub, and Command is never executed, because nothing handles input;
        /// Syncfusion's SfButton raises Clicked and runs Command with CommandParameter when it is
        /// tapped.
        /// </summary>
        public event EventHandler<EventArgs> Clicked;

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        /// <summary>Template of the button's content.</summary>
        public DataTemplate Content { get => (DataTemplate)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class SfCheckBox : ButtonBase
    {
        /// <summary>
        /// A tap never toggles IsChecked here, so it changes only when set in code or through its
        /// two-way binding; Syncfusion's check box changes it on each tap.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), false, BindingMode.TwoWay);
        public static readonly BindableProperty IsThreeStateProperty = BindableProperty.Create(nameof(IsThreeState), typeof(bool), typeof(SfCheckBox), false);

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public bool IsThreeState { get => (bool)GetValue(IsThreeStateProperty); set => SetValue(IsThreeStateProperty, value); }
    }

    /// <summary>A row of segments, one selected.</summary>
    public class SfSegmentedControl : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfSegmentedControl));
        /// <summary>
        /// Only a set or the two-way binding changes SelectedIndex here; a tap on a segment selects
        /// nothing, unlike Syncfusion's control, which updates it on selection.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int?), typeof(SfSegmentedControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty VisibleSegmentsCountProperty = BindableProperty.Create(nameof(VisibleSegmentsCount), typeof(int), typeof(SfSegmentedControl), 0);
        public static readonly BindableProperty SegmentHeightProperty = BindableProperty.Create(nameof(SegmentHeight), typeof(double), typeof(SfSegmentedControl), 40d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfSegmentedControl));
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfSegmentedControl));
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(SegmentTextStyle), typeof(SfSegmentedControl));
        public static readonly BindableProperty SelectionIndicatorSettingsProperty = BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int? SelectedIndex { get => (int?)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public int VisibleSegmentsCount { get => (int)GetValue(VisibleSegmentsCountProperty); set => SetValue(VisibleSegmentsCountProperty, value); }
        public double SegmentHeight { get => (double)GetValue(SegmentHeightProperty); set => SetValue(SegmentHeightProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public SegmentTextStyle TextStyle { get => (SegmentTextStyle)GetValue(TextStyleProperty); set => SetValue(TextStyleProperty, value); }
        public SelectionIndicatorSettings SelectionIndicatorSettings { get => (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty); set => SetValue(SelectionIndicatorSettingsProperty, value); }
    }

    /// <summary>One segment of a segmented control.</summary>
    public class SfSegmentItem : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfSegmentItem), string.Empty);
        public static readonly BindableProperty SelectedSegmentTextColorProperty = BindableProperty.Create(nameof(SelectedSegmentTextColor), typeof(Color), typeof(SfSegmentItem));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color SelectedSegmentTextColor { get => (Color)GetValue(SelectedSegmentTextColorProperty); set => SetValue(SelectedSegmentTextColorProperty, value); }
    }

    /// <summary>Text style of the segments.</summary>
    public class SegmentTextStyle : BindableObject
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SegmentTextStyle));

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    }

    /// <summary>Look of the selected segment's indicator.</summary>
    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(SelectionIndicatorSettings));

        public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
    }
}
