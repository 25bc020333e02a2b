/*
 * A tappable view that acts as a toggle. Each tap flips IsSelected and then raises Clicked, so
 * Clicked handlers already see the new value.
 */
namespace Lanrobex.App.Controls;

/// <summary>
/// A checkbox drawn as a button; IsSelected toggles when clicked.
/// </summary>
public class CheckboxButton : ContentView
{
    /// <summary>
    /// Two-way by default, so the flip made by a tap reaches the bound source. It starts
    /// unselected.
    /// </summary>
    public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CheckboxButton), false, BindingMode.TwoWay);

    public bool IsSelected
    {
        get => (bool)GetValue(IsSelectedProperty);
        set => SetValue(IsSelectedProperty, value);
    }

    public event EventHandler Clicked;

    public CheckboxButton()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) =>
        {
            // The flip comes before the event. Example: false, then a tap, makes IsSelected true,
            // and Clicked then fires.
            IsSelected = !IsSelected;
            Clicked?.Invoke(this, EventArgs.Empty);
        };
        GestureRecognizers.Add(tapGesture);
    }
}
