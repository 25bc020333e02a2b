// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): Application (Current, MainPage, Windows, Resources,
// the modal stack, OnStart) and Window; the host stand-in opens the window through IApplication.CreateWindow.
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui
{
    public interface IActivationState
    {
        IMauiContext Context { get; }
        IReadOnlyDictionary<string, string> State { get; }
    }

    public class ActivationState : IActivationState
    {
        public ActivationState(IMauiContext context) => Context = context;
        public IMauiContext Context { get; }
        public IReadOnlyDictionary<string, string> State { get; } = new Dictionary<string, string>();
    }
}

namespace Microsoft.Maui.Controls
{
    public partial class Application : Element, IApplication
    {
        static Application current;

        readonly List<Window> windows = new();
        internal readonly List<Page> ModalStackInternal = new();
        Page pendingMainPage;
        ResourceDictionary resources;
        AppTheme userAppTheme;
        bool started;

        public Application()
        {
            Current = this;
        }

        public static Application Current
        {
            get => current;
            set => current = value;
        }

        public Page MainPage
        {
            get => windows.Count > 0 ? windows[0].Page : pendingMainPage;
            set
            {
                if (windows.Count > 0) windows[0].Page = value;
                else
                {
                    if (pendingMainPage != null && ReferenceEquals(pendingMainPage.Parent, this)) pendingMainPage.Parent = null;
                    pendingMainPage = value;
                    if (value != null) value.Parent = this;
                }
                OnPropertyChanged(nameof(MainPage));
            }
        }

        public IReadOnlyList<Window> Windows => windows.AsReadOnly();

        public ResourceDictionary Resources
        {
            get => resources ??= new ResourceDictionary();
            set { resources = value; OnPropertyChanged(nameof(Resources)); }
        }

        public AppTheme UserAppTheme
        {
            get => userAppTheme;
            set
            {
                if (userAppTheme == value) return;
                userAppTheme = value;
                OnPropertyChanged(nameof(UserAppTheme));
                RequestedThemeChanged?.Invoke(this, new AppThemeChangedEventArgs(RequestedTheme));
            }
        }

        /// <summary>
        /// With no user theme set, RequestedTheme is always Light here, and PlatformAppTheme below
        /// is fixed at Light. MAUI reports the operating system's current theme for both.
        /// </summary>
        public AppTheme RequestedTheme => userAppTheme != AppTheme.Unspecified ? userAppTheme : AppTheme.Light;

        public AppTheme PlatformAppTheme => AppTheme.Light;

        public event EventHandler<AppThemeChangedEventArgs> RequestedThemeChanged;
        public event EventHandler<Page> PageAppearing;
        public event EventHandler<Page> PageDisappearing;
        public event EventHandler<ModalPushedEventArgs> ModalPushed;
        public event EventHandler<ModalPoppedEventArgs> ModalPopped;
        public event EventHandler<ModalPushingEventArgs> ModalPushing;
        public event EventHandler<ModalPoppingEventArgs> ModalPopping;

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }
        protected virtual void CleanUp() { }

        protected virtual Window CreateWindow(IActivationState activationState)
        {
            if (windows.Count > 0) throw new NotImplementedException("Either set MainPage or override CreateWindow.");
            if (pendingMainPage == null) throw new NotImplementedException("Either set MainPage or override CreateWindow.");
            return new Window(pendingMainPage);
        }

        /// <summary>What the platform does at start: creates the window (its page appears) and calls OnStart once.</summary>
        IWindow IApplication.CreateWindow(IActivationState activationState)
        {
            var window = CreateWindow(activationState);
            OpenWindow(window);
            return window;
        }

        public void OpenWindow(Window window)
        {
            if (windows.Contains(window)) return;
            windows.Add(window);
            window.Parent = this;
            if (ReferenceEquals(pendingMainPage, window.Page)) pendingMainPage = null;
            // As on a device: the window is created, the application starts, then the window's page is shown.
            window.SendCreated();
            if (!started)
            {
                started = true;
                OnStart();
            }
            window.SendActivated();
            window.Page?.SendAppearing();
        }

        public void CloseWindow(Window window)
        {
            if (!windows.Remove(window)) return;
            window.SendDestroying();
        }

        public void SendSleep() => OnSleep();
        public void SendResume() => OnResume();
        /// <summary>
        /// Quit does nothing in this stub: no window is closed and no lifecycle event is raised.
        /// MAUI's Application.Quit asks the platform to end the app.
        /// </summary>
        public void Quit() { }

        internal void OnPageAppearing(Page page) => PageAppearing?.Invoke(this, page);
        internal void OnPageDisappearing(Page page) => PageDisappearing?.Invoke(this, page);

        /// <summary>The page the user currently sees (top modal page, else the window page's visible page).</summary>
        internal Page VisiblePage => ModalStackInternal.Count > 0 ? ModalStackInternal[^1].VisiblePage : MainPage?.VisiblePage;

        /// <summary>
        /// The animated flag is ignored and the returned task is already complete. MAUI's
        /// navigation task completes only after the platform has shown the modal page.
        /// </summary>
        internal Task PushModalAsync(Page modal, bool animated)
        {
            ModalPushing?.Invoke(this, new ModalPushingEventArgs(modal));
            var previous = windows.Count > 0 ? VisiblePage : null;
            ModalStackInternal.Add(modal);
            modal.Parent = this;
            if (modal is not NavigationPage) modal.Navigation = new NavigationProxy(modal);
            previous?.SendDisappearing();
            if (windows.Count > 0) modal.SendAppearing();
            ModalPushed?.Invoke(this, new ModalPushedEventArgs(modal));
            return Task.CompletedTask;
        }

        /// <summary>An absolute Shell navigation closes the modal pages (the page underneath does not appear in between).</summary>
        internal void ClearModalStack()
        {
            while (ModalStackInternal.Count > 0)
            {
                var modal = ModalStackInternal[^1];
                ModalStackInternal.RemoveAt(ModalStackInternal.Count - 1);
                modal.SendDisappearing();
                if (ReferenceEquals(modal.Parent, this)) modal.Parent = null;
                ModalPopped?.Invoke(this, new ModalPoppedEventArgs(modal));
            }
        }

        internal Task<Page> PopModalAsync(Page modal, bool animated)
        {
            var popping = new ModalPoppingEventArgs(modal);
            ModalPopping?.Invoke(this, popping);
            if (popping.Cancel) return Task.FromResult<Page>(null);
            if (!ModalStackInternal.Remove(modal)) return Task.FromResult<Page>(null);
            modal.SendDisappearing();
            if (windows.Count > 0) VisiblePage?.SendAppearing();
            if (ReferenceEquals(modal.Parent, this)) modal.Parent = null;
            ModalPopped?.Invoke(this, new ModalPoppedEventArgs(modal));
            return Task.FromResult(modal);
        }
    }

    public class AppThemeChangedEventArgs : EventArgs
    {
        public AppThemeChangedEventArgs(AppTheme appTheme) => RequestedTheme = appTheme;
        public AppTheme RequestedTheme { get; }
    }

    public class Window : NavigableElement, IWindow, ITitledElement
    {
        public static readonly BindableProperty TitleProperty = BP.Create<string>(nameof(Title), typeof(Window));
        public static readonly BindableProperty PageProperty = BP.Create<Page>(nameof(Page), typeof(Window),
            changed: (b, o, n) => ((Window)b).OnPageChanged(o as Page, n as Page));
        public static readonly BindableProperty XProperty = BP.Create<double>(nameof(X), typeof(Window));
        public static readonly BindableProperty YProperty = BP.Create<double>(nameof(Y), typeof(Window));
        public static readonly BindableProperty WidthProperty = BP.Create<double>(nameof(Width), typeof(Window), 400d);
        public static readonly BindableProperty HeightProperty = BP.Create<double>(nameof(Height), typeof(Window), 800d);

        bool created;

        public Window() { }
        public Window(Page page) => Page = page;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Page Page { get => (Page)GetValue(PageProperty); set => SetValue(PageProperty, value); }
        public double X { get => (double)GetValue(XProperty); set => SetValue(XProperty, value); }
        public double Y { get => (double)GetValue(YProperty); set => SetValue(YProperty, value); }
        public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
        public double MinimumWidth { get; set; } = -1;
        public double MinimumHeight { get; set; } = -1;
        public double MaximumWidth { get; set; } = double.PositiveInfinity;
        public double MaximumHeight { get; set; } = double.PositiveInfinity;
        /// <summary>
        /// DisplayDensity is fixed at 1 in this stub, whereas a MAUI window reports the density of
        /// the screen it is on.
        /// </summary>
        public double DisplayDensity => 1;
        public bool IsActivated { get; private set; }

        public event EventHandler Created;
        public event EventHandler Resumed;
        public event EventHandler Activated;
        public event EventHandler Deactivated;
        public event EventHandler Stopped;
        public event EventHandler Destroying;
        public event EventHandler Backgrounding;
        public event EventHandler SizeChanged;

        protected virtual void OnCreated() { }
        protected virtual void OnActivated() { }
        protected virtual void OnDeactivated() { }
        protected virtual void OnStopped() { }
        protected virtual void OnResumed() { }
        protected virtual void OnDestroying() { }
        protected virtual bool OnBackButtonClicked() => Page?.SendBackButtonPressed() ?? false;

        void OnPageChanged(Page oldPage, Page newPage)
        {
            if (oldPage != null)
            {
                if (created) oldPage.SendDisappearing();
                if (ReferenceEquals(oldPage.Parent, this)) oldPage.Parent = null;
            }
            if (newPage != null)
            {
                newPage.Parent = this;
                if (created) newPage.SendAppearing();
            }
        }

        internal void SendCreated()
        {
            if (created) return;
            created = true;
            OnCreated();
            Created?.Invoke(this, EventArgs.Empty);
        }

        internal void SendActivated()
        {
            IsActivated = true;
            OnActivated();
            Activated?.Invoke(this, EventArgs.Empty);
        }

        internal void SendDestroying()
        {
            Page?.SendDisappearing();
            OnDestroying();
            Destroying?.Invoke(this, EventArgs.Empty);
        }

        public void SendStopped() { IsActivated = false; OnDeactivated(); Deactivated?.Invoke(this, EventArgs.Empty); OnStopped(); Stopped?.Invoke(this, EventArgs.Empty); }
        public void SendResumed() { OnResumed(); Resumed?.Invoke(this, EventArgs.Empty); SendActivated(); }
    }
}
