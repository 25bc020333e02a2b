// Stand-in for Mopups.Pages.PopupPage and Mopups.Animations (Mopups is not served here): a content page shown
// over the others by MopupService. No rendering or animation: the animation objects only keep their settings,
// and the appearing-animation hook is called as the page appears.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Mopups.Interfaces;

namespace Mopups.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty = BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

        public bool CloseWhenBackgroundIsClicked { get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty); set => SetValue(CloseWhenBackgroundIsClickedProperty, value); }

        public IPopupAnimation Animation { get => (IPopupAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }

        /// <summary>
        /// A tap on the background (what the absent UI would send): removes the popup when
        /// <see cref="OnBackgroundClicked"/> answers true.
        /// </summary>
        public async Task SendBackgroundClick()
        {
            if (OnBackgroundClicked() && Services.MopupService.Instance.PopupStack.Contains(this))
            {
                await Services.MopupService.Instance.RemovePageAsync(this);
            }
        }

        /// <summary>True to close the popup on a background tap.</summary>
        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        protected virtual void OnAppearingAnimationBegin()
        {
        }

        internal void SendAppearingAnimationBegin() => OnAppearingAnimationBegin();
    }
}

namespace Mopups.Interfaces
{
    /// <summary>How a popup page comes in and goes out.</summary>
    public interface IPopupAnimation
    {
    }
}

namespace Mopups.Animations
{
    public class ScaleAnimation : Mopups.Interfaces.IPopupAnimation
    {
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
    }
}

// Namespaces the app imports without naming any of their types.
namespace Mopups.Enums
{
    internal static class NamespaceMarker { }
}

namespace Mopups.Extensions
{
    internal static class NamespaceMarker { }
}

namespace Mopups.PreBaked.Interfaces.Pages
{
    internal static class NamespaceMarker { }
}
