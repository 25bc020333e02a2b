/*
 * Keeps a Map's visible region in step with the bound MoveToMapSpan. Both the property's change
 * callback and the attach step call MoveToRegion, which does nothing until a map is attached and a
 * span is set. The behavior mirrors the map's BindingContext so that its own binding resolves
 * against the map's view model.
 */
using Microsoft.Maui.Controls.Maps;
using Map = Microsoft.Maui.Controls.Maps.Map;
using Microsoft.Maui.Maps;

namespace Lanrobex.App.Behaviors;

/// <summary>
/// Moves the map to MoveToMapSpan each time it changes.
/// </summary>
public class MapBehavior : Behavior<Map>
{
    /// <summary>
    /// The callback can fire before the behavior is attached. In that case map is null, so the call
    /// is a no-op, and OnAttachedTo applies the value later.
    /// </summary>
    public static readonly BindableProperty MoveToMapSpanProperty = BindableProperty.Create(nameof(MoveToMapSpan), typeof(MapSpan), typeof(MapBehavior), default(MapSpan), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((MapBehavior)bindable).MoveToRegion());

    public MapSpan MoveToMapSpan
    {
        get => (MapSpan)GetValue(MoveToMapSpanProperty);
        set => SetValue(MoveToMapSpanProperty, value);
    }

    private Map map;

    protected override void OnAttachedTo(Map bindable)
    {
        base.OnAttachedTo(bindable);
        map = bindable;
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnMapBindingContextChanged;
        // Applies a span that was already bound before attaching, so the map opens on it without
        // waiting for the next change.
        MoveToRegion();
    }

    private void OnMapBindingContextChanged(object sender, EventArgs e)
    {
        BindingContext = ((BindableObject)sender).BindingContext;
    }

    protected override void OnDetachingFrom(Map bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.BindingContextChanged -= OnMapBindingContextChanged;
        map = null;
    }

    private void MoveToRegion()
    {
        if (map != null && MoveToMapSpan != null)
            map.MoveToRegion(MoveToMapSpan);
    }
}
