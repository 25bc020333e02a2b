// Stand-in for Syncfusion.Maui.Popup (not served here): the popup the planning page opens next to a view.
// No rendering: showing it sets IsOpen.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace Syncfusion.Maui.Popup
{
    public enum PopupRelativePosition
    {
        AlignTop,
        AlignTopLeft,
        AlignTopRight,
        AlignBottom,
        AlignBottomLeft,
        AlignBottomRight,
        AlignToLeftOf,
        AlignToRightOf,
    }

    public class SfPopup : View
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopup), false, BindingMode.TwoWay);

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

        /// <summary>Shows the popup next to <paramref name="relativeView"/>.</summary>
        public void ShowRelativeToView(View relativeView, PopupRelativePosition position)
        {
            // Both arguments are ignored in this stub, whereas Syncfusion's popup is placed by
            // them.
            IsOpen = true;
        }
    }
}
