// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): pages, INavigation with real page stacks (push/pop/modal,
// raising Appearing/Disappearing and NavigatedTo/From), dialogs answering as a user who cancels would (an action sheet
// answers with the button LANROBEX_ACTION_SHEET_CHOICE names, when it offers it).
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    public interface INavigation
    {
        IReadOnlyList<Page> ModalStack { get; }
        IReadOnlyList<Page> NavigationStack { get; }
        void InsertPageBefore(Page page, Page before);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
        void RemovePage(Page page);
    }

    public class NavigatedToEventArgs : EventArgs
    {
        public NavigatedToEventArgs(Page previousPage) => PreviousPage = previousPage;
        public Page PreviousPage { get; }
    }

    public class NavigatingFromEventArgs : EventArgs { }

    public class NavigatedFromEventArgs : EventArgs
    {
        public NavigatedFromEventArgs(Page destinationPage) => DestinationPage = destinationPage;
        public Page DestinationPage { get; }
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Page page) => Page = page ?? throw new ArgumentNullException(nameof(page));
        public Page Page { get; }
    }

    public class ModalPushedEventArgs : EventArgs { public ModalPushedEventArgs(Page modal) => Modal = modal; public Page Modal { get; } }
    public class ModalPoppedEventArgs : EventArgs { public ModalPoppedEventArgs(Page modal) => Modal = modal; public Page Modal { get; } }
    public class ModalPushingEventArgs : EventArgs { public ModalPushingEventArgs(Page modal) => Modal = modal; public Page Modal { get; } }
    public class ModalPoppingEventArgs : EventArgs { public ModalPoppingEventArgs(Page modal) => Modal = modal; public Page Modal { get; } public bool Cancel { get; set; } }

    public partial class Page : VisualElement, ILayout, IPadding, ITitledElement, ISafeAreaView
    {
        public const string BusySetSignalName = "Microsoft.Maui.Controls.BusySet";
        public const string AlertSignalName = "Microsoft.Maui.Controls.SendAlert";
        public const string ActionSheetSignalName = "Microsoft.Maui.Controls.ShowActionSheet";

        public static readonly BindableProperty TitleProperty = BP.Create<string>(nameof(Title), typeof(Page));
        public static readonly BindableProperty IconImageSourceProperty = BP.Create<ImageSource>(nameof(IconImageSource), typeof(Page));
        public static readonly BindableProperty BackgroundImageSourceProperty = BP.Create<ImageSource>(nameof(BackgroundImageSource), typeof(Page));
        public static readonly BindableProperty IsBusyProperty = BP.Create<bool>(nameof(IsBusy), typeof(Page));
        public static readonly BindableProperty PaddingProperty = BP.Create<Thickness>(nameof(Padding), typeof(Page));

        bool hasAppeared;

        public Page()
        {
            var toolbarItems = new ObservableCollection<ToolbarItem>();
            toolbarItems.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null) foreach (var t in e.NewItems.OfType<ToolbarItem>()) AddLogicalChildInternal(t);
                if (e.OldItems != null) foreach (var t in e.OldItems.OfType<ToolbarItem>()) RemoveLogicalChildInternal(t);
            };
            ToolbarItems = toolbarItems;
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public ImageSource BackgroundImageSource { get => (ImageSource)GetValue(BackgroundImageSourceProperty); set => SetValue(BackgroundImageSourceProperty, value); }
        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public IList<ToolbarItem> ToolbarItems { get; }
        public IList<MenuBarItem> MenuBarItems { get; } = new List<MenuBarItem>();
        public Rect ContainerArea { get; set; }
        public bool IgnoresContainerArea { get; set; }
        public Window Window => FindWindow();
        internal bool HasAppeared => hasAppeared;

        public event EventHandler Appearing;
        public event EventHandler Disappearing;
        public event EventHandler LayoutChanged;
        public event EventHandler<NavigatedToEventArgs> NavigatedTo;
        public event EventHandler<NavigatingFromEventArgs> NavigatingFrom;
        public event EventHandler<NavigatedFromEventArgs> NavigatedFrom;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual void OnNavigatedTo(NavigatedToEventArgs args) { }
        protected virtual void OnNavigatingFrom(NavigatingFromEventArgs args) { }
        protected virtual void OnNavigatedFrom(NavigatedFromEventArgs args) { }
        /// <summary>
        /// Unlike MAUI, whose Page lays out its children here, this stub's base LayoutChildren does
        /// nothing, and UpdateChildrenLayout below does nothing either, so no child gets a size or
        /// position from them.
        /// </summary>
        protected virtual void LayoutChildren(double x, double y, double width, double height) { }
        protected void UpdateChildrenLayout() { }
        public void ForceLayout() => LayoutChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>The page is shown: raises OnAppearing/Appearing once until it is hidden again.</summary>
        public void SendAppearing()
        {
            if (hasAppeared) return;
            hasAppeared = true;
            SendLoaded();
            // A page that is busy when it appears signals nothing in this stub, unlike MAUI, which
            // reports the busy state when such a page appears.
            if (IsBusy) { }
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
            FindApplication()?.OnPageAppearing(this);
            foreach (var child in VisibleChildPages()) child.SendAppearing();
        }

        /// <summary>The page is hidden: raises OnDisappearing/Disappearing once.</summary>
        public void SendDisappearing()
        {
            if (!hasAppeared) return;
            foreach (var child in VisibleChildPages()) child.SendDisappearing();
            hasAppeared = false;
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
            FindApplication()?.OnPageDisappearing(this);
        }

        internal void SendNavigatedTo(NavigatedToEventArgs args) { OnNavigatedTo(args); NavigatedTo?.Invoke(this, args); }
        internal void SendNavigatingFrom(NavigatingFromEventArgs args) { OnNavigatingFrom(args); NavigatingFrom?.Invoke(this, args); }
        internal void SendNavigatedFrom(NavigatedFromEventArgs args) { OnNavigatedFrom(args); NavigatedFrom?.Invoke(this, args); }

        /// <summary>Pages shown inside this one (a NavigationPage's current page, a Shell's current page).</summary>
        internal virtual IEnumerable<Page> VisibleChildPages() => Enumerable.Empty<Page>();

        /// <summary>The page the user sees when this page is shown.</summary>
        internal virtual Page VisiblePage => this;

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        protected virtual bool OnBackButtonPressed()
        {
            // A page shown modally is closed by the back button; a root page is not.
            var app = FindApplication();
            if (app != null && app.ModalStackInternal.Count > 0 && ReferenceEquals(app.ModalStackInternal[^1], this))
            {
                _ = Navigation.PopModalAsync(true);
                return true;
            }
            return false;
        }

        // Dialogs: nobody is there to answer, so they answer as a user who cancels would.
        public Task DisplayAlert(string title, string message, string cancel) => Task.CompletedTask;
        /// <summary>
        /// No dialog is shown and nothing waits for a user: every alert completes at once, and the
        /// two-button forms always give false.
        /// </summary>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) => Task.FromResult(false);
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel, FlowDirection flowDirection) => Task.FromResult(false);
        public Task DisplayAlert(string title, string message, string cancel, FlowDirection flowDirection) => Task.CompletedTask;
        public Task DisplayAlertAsync(string title, string message, string cancel) => Task.CompletedTask;
        public Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel) => Task.FromResult(false);
        // An action sheet answers with the button LANROBEX_ACTION_SHEET_CHOICE names when it offers that button.
        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons) =>
            Task.FromResult(Environment.GetEnvironmentVariable("LANROBEX_ACTION_SHEET_CHOICE") is string choice && buttons.Contains(choice) ? choice : cancel);
        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, FlowDirection flowDirection, params string[] buttons) => DisplayActionSheet(title, cancel, destruction, buttons);
        /// <summary>
        /// The prompt completes at once with null, which MAUI gives when a user cancels a prompt.
        /// </summary>
        public Task<string> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel", string placeholder = null,
            int maxLength = -1, Keyboard keyboard = null, string initialValue = "") => Task.FromResult<string>(null);

        internal Application FindApplication()
        {
            for (Element e = this; e != null; e = e.Parent)
                if (e is Application a) return a;
            return Application.Current;
        }

        Window FindWindow()
        {
            for (Element e = this; e != null; e = e.Parent)
                if (e is Window w) return w;
            return Application.Current?.Windows.FirstOrDefault();
        }
    }

    public class MenuBarItem : BaseMenuItem
    {
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
    }

    public class TemplatedPage : Page
    {
        public static readonly BindableProperty ControlTemplateProperty = BP.Create<ControlTemplate>(nameof(ControlTemplate), typeof(TemplatedPage));
        public ControlTemplate ControlTemplate { get => (ControlTemplate)GetValue(ControlTemplateProperty); set => SetValue(ControlTemplateProperty, value); }
        protected virtual void OnApplyTemplate() { }
        protected object GetTemplateChild(string name) => FindByName(name);
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : TemplatedPage, IContentView
    {
        public static readonly BindableProperty ContentProperty = BP.Create<View>(nameof(Content), typeof(ContentPage),
            changed: (b, o, n) =>
            {
                var page = (ContentPage)b;
                if (o is View ov) page.RemoveLogicalChildInternal(ov);
                if (n is View nv) page.AddLogicalChildInternal(nv);
            });
        public static readonly BindableProperty HideSoftInputOnTappedProperty = BP.Create<bool>(nameof(HideSoftInputOnTapped), typeof(ContentPage));

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public bool HideSoftInputOnTapped { get => (bool)GetValue(HideSoftInputOnTappedProperty); set => SetValue(HideSoftInputOnTappedProperty, value); }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(Page), true);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(Page), true);
        public static readonly BindableProperty BackButtonTitleProperty = BindableProperty.CreateAttached("BackButtonTitle", typeof(string), typeof(Page), null);
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(NavigationPage), null);
        public static readonly BindableProperty TitleIconImageSourceProperty = BindableProperty.CreateAttached("TitleIconImageSource", typeof(ImageSource), typeof(NavigationPage), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.CreateAttached("IconColor", typeof(Color), typeof(NavigationPage), null);
        public static readonly BindableProperty BarBackgroundColorProperty = BP.Create<Color>(nameof(BarBackgroundColor), typeof(NavigationPage));
        public static readonly BindableProperty BarBackgroundProperty = BP.Create<Brush>(nameof(BarBackground), typeof(NavigationPage));
        public static readonly BindableProperty BarTextColorProperty = BP.Create<Color>(nameof(BarTextColor), typeof(NavigationPage));

        internal readonly List<Page> Stack = new();

        public NavigationPage() => Navigation = new StackNavigation(this);
        public NavigationPage(Page root) : this() => PushRoot(root);

        public Color BarBackgroundColor { get => (Color)GetValue(BarBackgroundColorProperty); set => SetValue(BarBackgroundColorProperty, value); }
        public Brush BarBackground { get => (Brush)GetValue(BarBackgroundProperty); set => SetValue(BarBackgroundProperty, value); }
        public Color BarTextColor { get => (Color)GetValue(BarTextColorProperty); set => SetValue(BarTextColorProperty, value); }
        public Page CurrentPage => Stack.Count > 0 ? Stack[^1] : null;
        public Page RootPage => Stack.Count > 0 ? Stack[0] : null;

        public event EventHandler<NavigationEventArgs> Pushed;
        public event EventHandler<NavigationEventArgs> Popped;
        public event EventHandler<NavigationEventArgs> PoppedToRoot;

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);
        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static bool GetHasBackButton(Page page) => (bool)page.GetValue(HasBackButtonProperty);
        public static void SetHasBackButton(Page page, bool value) => page.SetValue(HasBackButtonProperty, value);
        public static string GetBackButtonTitle(BindableObject page) => (string)page.GetValue(BackButtonTitleProperty);
        public static void SetBackButtonTitle(BindableObject page, string value) => page.SetValue(BackButtonTitleProperty, value);
        public static View GetTitleView(BindableObject bindable) => (View)bindable.GetValue(TitleViewProperty);
        public static void SetTitleView(BindableObject bindable, View value) => bindable.SetValue(TitleViewProperty, value);
        public static ImageSource GetTitleIconImageSource(BindableObject bindable) => (ImageSource)bindable.GetValue(TitleIconImageSourceProperty);
        public static void SetTitleIconImageSource(BindableObject bindable, ImageSource value) => bindable.SetValue(TitleIconImageSourceProperty, value);
        public static Color GetIconColor(BindableObject bindable) => (Color)bindable.GetValue(IconColorProperty);
        public static void SetIconColor(BindableObject bindable, Color value) => bindable.SetValue(IconColorProperty, value);

        public Task PushAsync(Page page) => Navigation.PushAsync(page);
        public Task PushAsync(Page page, bool animated) => Navigation.PushAsync(page, animated);
        public Task<Page> PopAsync() => Navigation.PopAsync();
        public Task<Page> PopAsync(bool animated) => Navigation.PopAsync(animated);
        public Task PopToRootAsync() => Navigation.PopToRootAsync();
        public Task PopToRootAsync(bool animated) => Navigation.PopToRootAsync(animated);

        void PushRoot(Page root)
        {
            Stack.Add(root);
            AddLogicalChildInternal(root);
            root.Navigation = Navigation;
        }

        internal override IEnumerable<Page> VisibleChildPages() => CurrentPage == null ? Enumerable.Empty<Page>() : new[] { CurrentPage };
        internal override Page VisiblePage => CurrentPage?.VisiblePage ?? this;

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true) return true;
            if (Stack.Count > 1)
            {
                _ = PopAsync();
                return true;
            }
            return base.OnBackButtonPressed();
        }

        internal void RaisePushed(Page page) => Pushed?.Invoke(this, new NavigationEventArgs(page));
        internal void RaisePopped(Page page) => Popped?.Invoke(this, new NavigationEventArgs(page));
        internal void RaisePoppedToRoot(Page page) => PoppedToRoot?.Invoke(this, new NavigationEventArgs(page));

        sealed class StackNavigation : NavigationBase
        {
            readonly NavigationPage owner;
            public StackNavigation(NavigationPage owner) : base(owner) => this.owner = owner;

            public override IReadOnlyList<Page> NavigationStack => owner.Stack.AsReadOnly();

            protected override Task OnPushAsync(Page page, bool animated)
            {
                var previous = owner.CurrentPage;
                previous?.SendNavigatingFrom(new NavigatingFromEventArgs());
                owner.Stack.Add(page);
                owner.AddLogicalChildInternal(page);
                page.Navigation = this;
                if (owner.HasAppeared) { previous?.SendDisappearing(); page.SendAppearing(); }
                previous?.SendNavigatedFrom(new NavigatedFromEventArgs(page));
                page.SendNavigatedTo(new NavigatedToEventArgs(previous));
                owner.RaisePushed(page);
                return Task.CompletedTask;
            }

            protected override Task<Page> OnPopAsync(bool animated)
            {
                if (owner.Stack.Count <= 1) return Task.FromResult<Page>(null);
                var page = owner.Stack[^1];
                page.SendNavigatingFrom(new NavigatingFromEventArgs());
                owner.Stack.RemoveAt(owner.Stack.Count - 1);
                var current = owner.CurrentPage;
                if (owner.HasAppeared) { page.SendDisappearing(); current?.SendAppearing(); }
                owner.RemoveLogicalChildInternal(page);
                page.SendNavigatedFrom(new NavigatedFromEventArgs(current));
                current?.SendNavigatedTo(new NavigatedToEventArgs(page));
                owner.RaisePopped(page);
                return Task.FromResult(page);
            }

            protected override Task OnPopToRootAsync(bool animated)
            {
                if (owner.Stack.Count <= 1) return Task.CompletedTask;
                var top = owner.Stack[^1];
                var removed = owner.Stack.Skip(1).ToList();
                owner.Stack.RemoveRange(1, owner.Stack.Count - 1);
                if (owner.HasAppeared) { top.SendDisappearing(); owner.RootPage.SendAppearing(); }
                foreach (var p in removed) owner.RemoveLogicalChildInternal(p);
                owner.RootPage.SendNavigatedTo(new NavigatedToEventArgs(top));
                owner.RaisePoppedToRoot(owner.RootPage);
                return Task.CompletedTask;
            }

            protected override void OnInsertPageBefore(Page page, Page before)
            {
                var index = owner.Stack.IndexOf(before);
                if (index < 0) throw new ArgumentException("before must be in the navigation stack", nameof(before));
                // A page that is already in the stack is inserted a second time here, unlike MAUI,
                // which throws when asked to insert a page that is already in the navigation
                // stack.
                owner.Stack.Insert(index, page);
                owner.AddLogicalChildInternal(page);
                page.Navigation = this;
            }

            protected override void OnRemovePage(Page page)
            {
                // When the current page is also the root, the pop below refuses and the page stays
                // where it is, unlike MAUI, which throws when asked to remove a root page that is
                // on display.
                if (ReferenceEquals(page, owner.CurrentPage)) { _ = OnPopAsync(false); return; }
                // A page that is not in the stack is ignored silently here, unlike MAUI, which
                // throws when the page to remove is not in this navigation stack.
                if (owner.Stack.Remove(page)) owner.RemoveLogicalChildInternal(page);
            }
        }
    }

    /// <summary>Navigation of a page: the modal stack lives on the application; Push* on a page outside a stack is refused as on Android.</summary>
    public class NavigationBase : INavigation
    {
        readonly Page page;
        internal NavigationBase(Page page) => this.page = page;

        Application App => page?.FindApplication() ?? Application.Current;

        public virtual IReadOnlyList<Page> NavigationStack => Array.Empty<Page>();
        public IReadOnlyList<Page> ModalStack => (IReadOnlyList<Page>)App?.ModalStackInternal.AsReadOnly() ?? Array.Empty<Page>();

        public void InsertPageBefore(Page page, Page before) => OnInsertPageBefore(page, before);
        public Task<Page> PopAsync() => OnPopAsync(true);
        public Task<Page> PopAsync(bool animated) => OnPopAsync(animated);
        public Task<Page> PopModalAsync() => OnPopModal(true);
        public Task<Page> PopModalAsync(bool animated) => OnPopModal(animated);
        public Task PopToRootAsync() => OnPopToRootAsync(true);
        public Task PopToRootAsync(bool animated) => OnPopToRootAsync(animated);
        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            return OnPushAsync(page, animated);
        }
        public Task PushModalAsync(Page page) => PushModalAsync(page, true);
        public Task PushModalAsync(Page page, bool animated)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            return OnPushModal(page, animated);
        }
        public void RemovePage(Page page) => OnRemovePage(page);

        protected virtual Task OnPushAsync(Page page, bool animated)
            => throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
        protected virtual Task<Page> OnPopAsync(bool animated)
            => throw new InvalidOperationException("PopAsync is not supported globally on Android, please use a NavigationPage.");
        protected virtual Task OnPopToRootAsync(bool animated)
            => throw new InvalidOperationException("PopToRootAsync is not supported globally on Android, please use a NavigationPage.");
        protected virtual void OnInsertPageBefore(Page page, Page before)
            => throw new InvalidOperationException("InsertPageBefore is not supported globally on Android, please use a NavigationPage.");
        protected virtual void OnRemovePage(Page page)
            => throw new InvalidOperationException("RemovePage is not supported globally on Android, please use a NavigationPage.");

        protected virtual Task OnPushModal(Page modal, bool animated)
        {
            var app = App ?? throw new InvalidOperationException("No Application: modal pages need Application.Current.");
            return app.PushModalAsync(modal, animated);
        }

        protected virtual Task<Page> OnPopModal(bool animated)
        {
            var app = App;
            if (app == null || app.ModalStackInternal.Count == 0) return Task.FromResult<Page>(null);
            return app.PopModalAsync(app.ModalStackInternal[^1], animated);
        }
    }

    internal sealed class NavigationProxy : NavigationBase
    {
        public NavigationProxy(Page page) : base(page) { }
    }
}
