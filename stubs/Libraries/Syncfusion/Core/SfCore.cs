// Stand-in for Syncfusion.Maui.Core (not served here): the content view, effects view and button base the app
// builds in C# and derives from, and the enums it names. No rendering, no touch: properties keep their values.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Windows.Input;

namespace Syncfusion.Maui.Core
{
    /// <summary>A view with one content view.</summary>
    [ContentProperty(nameof(Content))]
    public class SfContentView : View
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfContentView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SfContentView)bindable).OnContentChanged((View)oldValue, (View)newValue));

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private void OnContentChanged(View oldContent, View newContent)
        {
            if (oldContent is not null)
            {
                RemoveLogicalChild(oldContent);
            }
            if (newContent is not null)
            {
                AddLogicalChild(newContent);
            }
        }
    }

    /// <summary>A content view reacting to touches with effects; its touch commands and events.</summary>
    public class SfEffectsView : SfContentView
    {
        public static readonly BindableProperty TouchDownCommandProperty = BindableProperty.Create(nameof(TouchDownCommand), typeof(ICommand), typeof(SfEffectsView));
        public static readonly BindableProperty TouchDownCommandParameterProperty = BindableProperty.Create(nameof(TouchDownCommandParameter), typeof(object), typeof(SfEffectsView));
        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(SfEffectsView));
        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(SfEffectsView));
        public static readonly BindableProperty ShouldIgnoreTouchesProperty = BindableProperty.Create(nameof(ShouldIgnoreTouches), typeof(bool), typeof(SfEffectsView), false);

        public event EventHandler TouchDown;
        public event EventHandler TouchUp;

        public ICommand TouchDownCommand { get => (ICommand)GetValue(TouchDownCommandProperty); set => SetValue(TouchDownCommandProperty, value); }
        public object TouchDownCommandParameter { get => GetValue(TouchDownCommandParameterProperty); set => SetValue(TouchDownCommandParameterProperty, value); }
        public ICommand TouchUpCommand { get => (ICommand)GetValue(TouchUpCommandProperty); set => SetValue(TouchUpCommandProperty, value); }
        public object TouchUpCommandParameter { get => GetValue(TouchUpCommandParameterProperty); set => SetValue(TouchUpCommandParameterProperty, value); }
        public bool ShouldIgnoreTouches { get => (bool)GetValue(ShouldIgnoreTouchesProperty); set => SetValue(ShouldIgnoreTouchesProperty, value); }
    }

    /// <summary>Base of the Syncfusion buttons (SfButton, SfCheckBox).</summary>
    public abstract class ButtonBase : View
    {
    }

    /// <summary>What an avatar view shows.</summary>
    public enum ContentType
    {
        Default,
        Initials,
        AvatarCharacter,
        Custom,
    }

    /// <summary>Where a chart legend sits.</summary>
    public enum LegendPlacement
    {
        Top,
        Bottom,
        Left,
        Right,
    }
}

// Namespaces the app imports without naming any of their types.
namespace Syncfusion.Maui.Core.Carousel
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.Graphics.Internals
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.GridCommon.ScrollAxis
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.Internals.Popup.Helper
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.Calendar
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.ProgressBar
{
    internal static class NamespaceMarker { }
}

namespace Syncfusion.Maui.Scheduler.Picker
{
    internal static class NamespaceMarker { }
}
