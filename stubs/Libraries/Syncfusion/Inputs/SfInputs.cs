// Stand-in for Syncfusion.Maui.Inputs and Syncfusion.Maui.Sliders (not served here): the masked entry and range
// slider the XAML names (no member of theirs is called from C#), and the numeric entry's up/down placement enum.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace Syncfusion.Maui.Inputs
{
    public enum NumericEntryUpDownPlacementMode
    {
        Inline,
        InlineVertical,
        Hidden,
    }

    public class SfMaskedEntry : View
    {
    }
}

namespace Syncfusion.Maui.Sliders
{
    public class SfRangeSlider : View
    {
    }
}
