/*
 * Bindable settings for a bordered picker. ItemsSource is any IEnumerable, SelectedItem holds the
 * chosen element two-way, and DisplayMemberPath or ItemTemplate says how items are shown.
 * AllowShowClear is off by default. TextColor, Placeholder and the template stay null until set.
 */
using System.Collections;

namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered picker of one item of ItemsSource, shown by DisplayMemberPath or ItemTemplate.
/// </summary>
public class BorderedPicker : ContentView
{
    /// <summary>
    /// Typed as the non-generic IEnumerable, so any array, list or collection can be bound. In the
    /// same way, SelectedItem is a plain object that consumers must cast.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BorderedPicker));
    /// <summary>
    /// Two-way by default, so a choice made in the control is written back to the bound source. The
    /// default is null, meaning nothing is selected.
    /// </summary>
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(BorderedPicker), default(object), BindingMode.TwoWay);
    /// <summary>
    /// The name of a member of each item, for example "Name", as an alternative to giving an
    /// ItemTemplate.
    /// </summary>
    public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(BorderedPicker));
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedPicker));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BorderedPicker));
    public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(BorderedPicker));
    public static readonly BindableProperty AllowShowClearProperty = BindableProperty.Create(nameof(AllowShowClear), typeof(bool), typeof(BorderedPicker), false);

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public string DisplayMemberPath
    {
        get => (string)GetValue(DisplayMemberPathProperty);
        set => SetValue(DisplayMemberPathProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public DataTemplate ItemTemplate
    {
        get => (DataTemplate)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    public bool AllowShowClear
    {
        get => (bool)GetValue(AllowShowClearProperty);
        set => SetValue(AllowShowClearProperty, value);
    }
}
