// Stand-in for Mopups.Services.MopupService and Mopups.Interfaces.IPopupNavigation (Mopups is not served here):
// a real popup stack. Pushing a popup adds it on top and raises its Appearing (OnAppearing); removing it takes it
// out and raises its Disappearing (OnDisappearing), so a caller awaiting a popup is answered through the popup's
// own view model. Nothing is drawn.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Mopups.Events;
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Interfaces
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushing;
        event EventHandler<PopupNavigationEventArgs> Pushed;
        event EventHandler<PopupNavigationEventArgs> Popping;
        event EventHandler<PopupNavigationEventArgs> Popped;

        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Mopups.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}

namespace Mopups.Services
{
    public class MopupService : IPopupNavigation
    {
        private static readonly Lazy<IPopupNavigation> instance = new Lazy<IPopupNavigation>(() => new MopupService());

        public static IPopupNavigation Instance => instance.Value;

        private readonly List<PopupPage> popupStack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushing;
        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popping;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (popupStack)
                {
                    return popupStack.ToList();
                }
            }
        }

        /// <summary>
        /// Completes at once with no animation and no platform view. The page's Appearing fires
        /// synchronously between Pushing and Pushed, whereas Mopups shows the page in a window and
        /// plays its appearing animation.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            ArgumentNullException.ThrowIfNull(page);
            lock (popupStack)
            {
                if (popupStack.Contains(page))
                {
                    throw new InvalidOperationException("This popup page is already in the popup stack.");
                }
            }

            Pushing?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            lock (popupStack)
            {
                popupStack.Add(page);
            }
            page.SendAppearingAnimationBegin();
            page.SendAppearing();
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (popupStack)
            {
                top = popupStack.LastOrDefault();
            }
            if (top is null)
            {
                throw new InvalidOperationException("The popup stack is empty.");
            }
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            List<PopupPage> pages;
            lock (popupStack)
            {
                pages = popupStack.ToList();
            }
            pages.Reverse();
            foreach (var page in pages)
            {
                await RemovePageAsync(page, animate);
            }
        }

        /// <summary>
        /// Also completes at once. Popping, then the page's Disappearing, then Popped all fire
        /// synchronously, with no disappearing animation and no platform window to close.
        /// </summary>
        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            ArgumentNullException.ThrowIfNull(page);
            lock (popupStack)
            {
                if (!popupStack.Contains(page))
                {
                    throw new InvalidOperationException("The popup page is not in the popup stack.");
                }
            }

            Popping?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            page.SendDisappearing();
            lock (popupStack)
            {
                popupStack.Remove(page);
            }
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            return Task.CompletedTask;
        }
    }
}
