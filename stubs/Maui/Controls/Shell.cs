// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): Shell, its items and routes. GoToAsync resolves "//route"
// (shell items/sections/contents), relative global routes, ".." and query strings; each section keeps a page stack;
// Navigating/Navigated and the pages' Appearing/Disappearing are raised as MAUI raises them. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Controls
{
    public enum ShellNavigationSource { Unknown = 0, Push, Pop, PopToRoot, Insert, Remove, ShellItemChanged, ShellSectionChanged, ShellContentChanged }
    public enum FlyoutDisplayOptions { AsSingleItem, AsMultipleItems }
    public enum FlyoutHeaderBehavior { Default, Fixed, Scroll, CollapseOnScroll }
    public enum ScrollMode { Disabled, Enabled, Auto }
    public enum PresentationMode { NotAnimated = 0, Animated = 1, Modal = 2, ModalAnimated = 3, ModalNotAnimated = 4 }
    public enum SearchBoxVisibility { Hidden, Collapsible, Expanded }

    public class ShellNavigationState
    {
        public ShellNavigationState() : this("") { }

        public ShellNavigationState(string location)
        {
            Text = location ?? "";
            Location = ToUri(Text);
        }

        public ShellNavigationState(Uri location)
        {
            Text = location?.OriginalString ?? "";
            Location = location;
        }

        /// <summary>The location as written (kept as text: "//route" is not a valid relative Uri on every platform).</summary>
        internal string Text { get; }
        public Uri Location { get; }

        public static implicit operator ShellNavigationState(Uri uri) => new ShellNavigationState(uri);
        public static implicit operator ShellNavigationState(string value) => new ShellNavigationState(value);

        public override string ToString() => Text;

        static Uri ToUri(string text)
        {
            if (Uri.TryCreate(text, UriKind.Relative, out var relative)) return relative;
            return Uri.TryCreate(text, UriKind.RelativeOrAbsolute, out var any) ? any : null;
        }
    }

    public class ShellNavigationQueryParameters : Dictionary<string, object>
    {
        public ShellNavigationQueryParameters() { }
        public ShellNavigationQueryParameters(IDictionary<string, object> dictionary) : base(dictionary) { }
    }

    public class ShellNavigatingDeferral
    {
        readonly TaskCompletionSource<bool> completion = new();
        internal Task Task => completion.Task;
        public void Complete() => completion.TrySetResult(true);
    }

    public class ShellNavigatingEventArgs : EventArgs
    {
        ShellNavigatingDeferral deferral;

        public ShellNavigatingEventArgs(ShellNavigationState current, ShellNavigationState target, ShellNavigationSource source, bool canCancel)
        {
            Current = current; Target = target; Source = source; CanCancel = canCancel;
        }

        public ShellNavigationState Current { get; }
        public ShellNavigationState Target { get; }
        public ShellNavigationSource Source { get; }
        public bool CanCancel { get; }
        public bool Cancelled { get; private set; }

        public bool Cancel()
        {
            if (!CanCancel) return false;
            Cancelled = true;
            return true;
        }

        /// <summary>
        /// Every call gives the same deferral, so one Complete lets the navigation go on; in MAUI
        /// each call gives its own deferral and the navigation waits until all of them are
        /// completed.
        /// </summary>
        public ShellNavigatingDeferral GetDeferral() => CanCancel ? deferral ??= new ShellNavigatingDeferral() : null;

        internal Task WaitForDeferralAsync() => deferral?.Task ?? Task.CompletedTask;
    }

    public class ShellNavigatedEventArgs : EventArgs
    {
        public ShellNavigatedEventArgs(ShellNavigationState previous, ShellNavigationState current, ShellNavigationSource source)
        {
            Previous = previous; Current = current; Source = source;
        }
        public ShellNavigationState Previous { get; }
        public ShellNavigationState Current { get; }
        public ShellNavigationSource Source { get; }
    }

    public interface IQueryAttributable
    {
        void ApplyQueryAttributes(IDictionary<string, object> query);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class QueryPropertyAttribute : Attribute
    {
        public QueryPropertyAttribute(string name, string queryId) { Name = name; QueryId = queryId; }
        public string Name { get; }
        public string QueryId { get; }
    }

    public class BackButtonBehavior : BindableObject
    {
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(BackButtonBehavior));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(BackButtonBehavior));
        public static readonly BindableProperty IconOverrideProperty = BP.Create<ImageSource>(nameof(IconOverride), typeof(BackButtonBehavior));
        public static readonly BindableProperty IsEnabledProperty = BP.Create<bool>(nameof(IsEnabled), typeof(BackButtonBehavior), true);
        public static readonly BindableProperty IsVisibleProperty = BP.Create<bool>(nameof(IsVisible), typeof(BackButtonBehavior), true);
        public static readonly BindableProperty TextOverrideProperty = BP.Create<string>(nameof(TextOverride), typeof(BackButtonBehavior));
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public ImageSource IconOverride { get => (ImageSource)GetValue(IconOverrideProperty); set => SetValue(IconOverrideProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public string TextOverride { get => (string)GetValue(TextOverrideProperty); set => SetValue(TextOverrideProperty, value); }
    }

    public delegate Element RouteFactoryDelegate();

    public abstract class RouteFactory
    {
        public abstract Element GetOrCreate();
        public virtual Element GetOrCreate(IServiceProvider services) => GetOrCreate();
    }

    public static class Routing
    {
        const string ImplicitPrefix = "IMPL_";
        const string DefaultPrefix = "D_FAULT_";
        static readonly Dictionary<string, RouteFactory> routes = new();
        static int implicitCount;

        public static readonly BindableProperty RouteProperty = BindableProperty.CreateAttached("Route", typeof(string), typeof(Routing), null,
            defaultValueCreator: b => DefaultPrefix + b.GetType().Name + Interlocked.Increment(ref implicitCount));

        public static string GetRoute(BindableObject obj) => (string)obj.GetValue(RouteProperty);
        public static void SetRoute(Element obj, string value) => obj.SetValue(RouteProperty, value);
        public static string FormatRoute(List<string> segments) => string.Join("/", segments) ;
        public static string FormatRoute(string route) => route;

        public static void RegisterRoute(string route, Type type) => RegisterRoute(route, new TypeRouteFactory(type));

        public static void RegisterRoute(string route, RouteFactory factory)
        {
            if (string.IsNullOrWhiteSpace(route)) throw new ArgumentNullException(nameof(route));
            routes[route.Trim('/')] = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public static void UnRegisterRoute(string route) => routes.Remove(route.Trim('/'));
        public static void Clear() => routes.Clear();

        internal static bool IsImplicit(string route) => route == null || route.StartsWith(ImplicitPrefix) || route.StartsWith(DefaultPrefix);

        internal static Element GetOrCreateContent(string route, IServiceProvider services)
            => routes.TryGetValue(route, out var factory) ? factory.GetOrCreate(services) : null;

        internal static bool IsRegistered(string route) => routes.ContainsKey(route);

        sealed class TypeRouteFactory : RouteFactory
        {
            readonly Type type;
            public TypeRouteFactory(Type type) => this.type = type;
            public override Element GetOrCreate() => (Element)Activator.CreateInstance(type);
            public override Element GetOrCreate(IServiceProvider services)
            {
                if (services != null)
                {
                    var created = Microsoft.Extensions.DependencyInjection.ActivatorUtilities.GetServiceOrCreateInstance(services, type);
                    if (created is Element e) return e;
                }
                return GetOrCreate();
            }
        }
    }

    public class BaseShellItem : NavigableElement, ITitledElement
    {
        public static readonly BindableProperty TitleProperty = BP.Create<string>(nameof(Title), typeof(BaseShellItem));
        public static readonly BindableProperty IconProperty = BP.Create<ImageSource>(nameof(Icon), typeof(BaseShellItem));
        public static readonly BindableProperty FlyoutIconProperty = BP.Create<ImageSource>(nameof(FlyoutIcon), typeof(BaseShellItem));
        public static readonly BindableProperty IsCheckedProperty = BP.Create<bool>(nameof(IsChecked), typeof(BaseShellItem));
        public static readonly BindableProperty IsEnabledProperty = BP.Create<bool>(nameof(IsEnabled), typeof(BaseShellItem), true);
        public static readonly BindableProperty IsVisibleProperty = BP.Create<bool>(nameof(IsVisible), typeof(BaseShellItem), true);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ImageSource Icon { get => (ImageSource)GetValue(IconProperty); set => SetValue(IconProperty, value); }
        public ImageSource FlyoutIcon { get => (ImageSource)GetValue(FlyoutIconProperty); set => SetValue(FlyoutIconProperty, value); }
        /// <summary>
        /// Nothing sets IsChecked here, so it stays false; MAUI marks the shell's current item,
        /// section and content as checked.
        /// </summary>
        public bool IsChecked => (bool)GetValue(IsCheckedProperty);
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool FlyoutItemIsVisible { get => Shell.GetFlyoutItemIsVisible(this); set => Shell.SetFlyoutItemIsVisible(this, value); }
        public string Route { get => Routing.GetRoute(this); set => Routing.SetRoute(this, value); }

        public event EventHandler Appearing;
        public event EventHandler Disappearing;
        /// <summary>
        /// The shell never calls OnAppearing or OnDisappearing, so the items' Appearing and
        /// Disappearing events are not raised here; in MAUI they fire as the item's content is
        /// shown and left.
        /// </summary>
        protected virtual void OnAppearing() => Appearing?.Invoke(this, EventArgs.Empty);
        protected virtual void OnDisappearing() => Disappearing?.Invoke(this, EventArgs.Empty);

        internal Shell FindShell()
        {
            for (var e = Parent; e != null; e = e.Parent)
                if (e is Shell s) return s;
            return null;
        }
    }

    public class ShellGroupItem : BaseShellItem
    {
        public static readonly BindableProperty FlyoutDisplayOptionsProperty = BP.Create<FlyoutDisplayOptions>(nameof(FlyoutDisplayOptions), typeof(ShellGroupItem));
        public FlyoutDisplayOptions FlyoutDisplayOptions { get => (FlyoutDisplayOptions)GetValue(FlyoutDisplayOptionsProperty); set => SetValue(FlyoutDisplayOptionsProperty, value); }
    }

    /// <summary>An observable list whose items become logical children of the owner.</summary>
    public class ShellElementCollection<T> : ObservableCollection<T> where T : Element
    {
        readonly Element owner;
        internal ShellElementCollection(Element owner) => this.owner = owner;
        protected override void InsertItem(int index, T item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            owner.AddLogicalChildInternal(item);
        }
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            owner.RemoveLogicalChildInternal(item);
        }
        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            foreach (var item in items) owner.RemoveLogicalChildInternal(item);
        }
    }

    public sealed class ShellItemCollection : ShellElementCollection<ShellItem> { internal ShellItemCollection(Element owner) : base(owner) { } }
    public sealed class ShellSectionCollection : ShellElementCollection<ShellSection> { internal ShellSectionCollection(Element owner) : base(owner) { } }
    public sealed class ShellContentCollection : ShellElementCollection<ShellContent> { internal ShellContentCollection(Element owner) : base(owner) { } }

    [ContentProperty(nameof(Items))]
    public class ShellItem : ShellGroupItem
    {
        public static readonly BindableProperty CurrentItemProperty = BP.Create<ShellSection>(nameof(CurrentItem), typeof(ShellItem), null, BindingMode.TwoWay);

        public ShellItem()
        {
            Items = new ShellSectionCollection(this);
            ((ShellSectionCollection)Items).CollectionChanged += (s, e) => { if (CurrentItem == null && Items.Count > 0) CurrentItem = Items[0]; };
        }

        public IList<ShellSection> Items { get; }
        public ShellSection CurrentItem { get => (ShellSection)GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }

        public static implicit operator ShellItem(ShellSection shellSection)
        {
            if (shellSection.Parent is ShellItem existing) return existing;
            var item = new ShellItem();
            item.Items.Add(shellSection);
            item.SetBinding(TitleProperty, new Binding(nameof(Title), BindingMode.OneWay, source: shellSection));
            item.SetBinding(IconProperty, new Binding(nameof(Icon), BindingMode.OneWay, source: shellSection));
            item.SetBinding(FlyoutIconProperty, new Binding(nameof(FlyoutIcon), BindingMode.OneWay, source: shellSection));
            Shell.SetFlyoutItemIsVisible(item, shellSection.FlyoutItemIsVisible);
            return item;
        }

        public static implicit operator ShellItem(ShellContent shellContent) => (ShellSection)shellContent;
        public static implicit operator ShellItem(TemplatedPage page) => (ShellSection)(ShellContent)page;
        public static implicit operator ShellItem(MenuItem menuItem) => new MenuShellItem(menuItem);
    }

    public class FlyoutItem : ShellItem
    {
        public const string LabelStyle = "FlyoutItemLabelStyle";
        public const string ImageStyle = "FlyoutItemImageStyle";
        public const string LayoutStyle = "FlyoutItemLayoutStyle";
        public static bool GetIsVisible(BindableObject obj) => Shell.GetFlyoutItemIsVisible(obj);
        public static void SetIsVisible(BindableObject obj, bool isVisible) => Shell.SetFlyoutItemIsVisible(obj, isVisible);
    }

    public class TabBar : ShellItem { }

    public class MenuShellItem : ShellItem
    {
        internal MenuShellItem(MenuItem menuItem)
        {
            MenuItem = menuItem;
            AddLogicalChildInternal(menuItem);
            SetBinding(TitleProperty, new Binding(nameof(MenuItem.Text), BindingMode.OneWay, source: menuItem));
            SetBinding(IconProperty, new Binding(nameof(MenuItem.IconImageSource), BindingMode.OneWay, source: menuItem));
            SetBinding(FlyoutIconProperty, new Binding(nameof(MenuItem.IconImageSource), BindingMode.OneWay, source: menuItem));
        }
        public MenuItem MenuItem { get; }
        public string Text => MenuItem.Text;
    }

    [ContentProperty(nameof(Items))]
    public class ShellSection : ShellGroupItem
    {
        public static readonly BindableProperty CurrentItemProperty = BP.Create<ShellContent>(nameof(CurrentItem), typeof(ShellSection), null, BindingMode.TwoWay);

        /// <summary>The pushed pages; as in MAUI the root (the content's page) is shown as null in NavigationStack.</summary>
        internal readonly List<Page> PushedPages = new();

        public ShellSection()
        {
            Items = new ShellContentCollection(this);
            ((ShellContentCollection)Items).CollectionChanged += (s, e) => { if (CurrentItem == null && Items.Count > 0) CurrentItem = Items[0]; };
            Navigation = new ShellSectionNavigation(this);
        }

        public IList<ShellContent> Items { get; }
        public ShellContent CurrentItem { get => (ShellContent)GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public IReadOnlyList<Page> Stack => new List<Page> { null }.Concat(PushedPages).ToList().AsReadOnly();

        internal Page DisplayedPage => PushedPages.Count > 0 ? PushedPages[^1] : CurrentItem?.GetOrCreatePage();

        public static implicit operator ShellSection(ShellContent shellContent)
        {
            if (shellContent.Parent is ShellSection existing) return existing;
            var section = new ShellSection();
            section.Items.Add(shellContent);
            section.SetBinding(TitleProperty, new Binding(nameof(Title), BindingMode.OneWay, source: shellContent));
            section.SetBinding(IconProperty, new Binding(nameof(Icon), BindingMode.OneWay, source: shellContent));
            section.SetBinding(FlyoutIconProperty, new Binding(nameof(FlyoutIcon), BindingMode.OneWay, source: shellContent));
            Shell.SetFlyoutItemIsVisible(section, shellContent.FlyoutItemIsVisible);
            return section;
        }

        public static implicit operator ShellSection(TemplatedPage page) => (ShellSection)(ShellContent)page;

        /// <summary>
        /// ShellSectionNavigation calls DoPushAsync and DoPopAsync itself, so overriding
        /// OnPushAsync or OnPopAsync changes no push or pop here; in MAUI the section's navigation
        /// goes through these methods.
        /// </summary>
        protected virtual Task OnPushAsync(Page page, bool animated) => ((ShellSectionNavigation)Navigation).DoPushAsync(page, animated);
        protected virtual Task<Page> OnPopAsync(bool animated) => ((ShellSectionNavigation)Navigation).DoPopAsync(animated);
    }

    public class Tab : ShellSection { }

    [ContentProperty(nameof(Content))]
    public class ShellContent : BaseShellItem
    {
        public static readonly BindableProperty ContentProperty = BP.Create<object>(nameof(Content), typeof(ShellContent));
        public static readonly BindableProperty ContentTemplateProperty = BP.Create<DataTemplate>(nameof(ContentTemplate), typeof(ShellContent));
        public static readonly BindableProperty MenuItemsProperty = BindableProperty.Create(nameof(MenuItems), typeof(IList<MenuItem>), typeof(ShellContent), null,
            defaultValueCreator: b => new List<MenuItem>());

        Page createdPage;

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public IList<MenuItem> MenuItems => (IList<MenuItem>)GetValue(MenuItemsProperty);

        /// <summary>The content page: Content when it is a page, else created once from ContentTemplate.</summary>
        internal Page GetOrCreatePage()
        {
            if (Content is Page page) { Attach(page); return page; }
            if (createdPage != null) return createdPage;
            if (ContentTemplate == null) return null;
            createdPage = ContentTemplate.CreateContent() as Page;
            if (createdPage != null) Attach(createdPage);
            return createdPage;
        }

        void Attach(Page page)
        {
            if (!ReferenceEquals(page.Parent, this)) AddLogicalChildInternal(page);
            if (Parent is ShellSection section) page.Navigation = section.Navigation;
        }

        public static implicit operator ShellContent(TemplatedPage page)
        {
            if (page.Parent is ShellContent existing) return existing;
            var content = new ShellContent { Content = page };
            content.SetBinding(TitleProperty, new Binding(nameof(Page.Title), BindingMode.OneWay, source: page));
            content.SetBinding(IconProperty, new Binding(nameof(Page.IconImageSource), BindingMode.OneWay, source: page));
            return content;
        }
    }

    /// <summary>The navigation of a shell section: pushes/pops on the section stack and the application's modal stack, through the Shell's events.</summary>
    internal sealed class ShellSectionNavigation : NavigationBase
    {
        readonly ShellSection section;
        public ShellSectionNavigation(ShellSection section) : base(null) => this.section = section;

        public override IReadOnlyList<Page> NavigationStack => section.Stack;

        Shell Shell => section.FindShell();

        protected override Task OnPushAsync(Page page, bool animated)
            => Shell is Shell shell ? shell.NavigateAsync(ShellNavigationSource.Push, () => DoPushAsync(page, animated)) : DoPushAsync(page, animated);

        protected override Task<Page> OnPopAsync(bool animated)
        {
            if (section.PushedPages.Count == 0) return Task.FromResult<Page>(null);
            Page popped = null;
            Task Pop() { return DoPopAsync(animated).ContinueWith(t => popped = t.Result, TaskContinuationOptions.ExecuteSynchronously); }
            var task = Shell is Shell shell ? shell.NavigateAsync(ShellNavigationSource.Pop, Pop) : Pop();
            return task.ContinueWith(_ => popped, TaskContinuationOptions.ExecuteSynchronously);
        }

        protected override Task OnPopToRootAsync(bool animated)
            => Shell is Shell shell ? shell.NavigateAsync(ShellNavigationSource.PopToRoot, () => DoPopToRootAsync()) : DoPopToRootAsync();

        protected override void OnInsertPageBefore(Page page, Page before)
        {
            var index = section.PushedPages.IndexOf(before);
            if (index < 0) throw new ArgumentException("before must be in the navigation stack", nameof(before));
            section.PushedPages.Insert(index, page);
            section.AddLogicalChildInternal(page);
            page.Navigation = this;
        }

        protected override void OnRemovePage(Page page)
        {
            if (section.PushedPages.Count > 0 && ReferenceEquals(page, section.PushedPages[^1])) { _ = OnPopAsync(false); return; }
            if (section.PushedPages.Remove(page)) section.RemoveLogicalChildInternal(page);
        }

        protected override Task OnPushModal(Page modal, bool animated)
        {
            async Task Push()
            {
                await base.OnPushModal(modal, animated);
                if (modal is not NavigationPage) modal.Navigation = this;
            }
            return Shell is Shell shell ? shell.NavigateAsync(ShellNavigationSource.Push, Push) : Push();
        }

        protected override Task<Page> OnPopModal(bool animated)
        {
            if (ModalStack.Count == 0) return Task.FromResult<Page>(null);
            Page popped = null;
            Task Pop() { return base.OnPopModal(animated).ContinueWith(t => popped = t.Result, TaskContinuationOptions.ExecuteSynchronously); }
            var task = Shell is Shell shell ? shell.NavigateAsync(ShellNavigationSource.Pop, Pop) : Pop();
            return task.ContinueWith(_ => popped, TaskContinuationOptions.ExecuteSynchronously);
        }

        internal Task DoPushAsync(Page page, bool animated)
        {
            var previous = section.DisplayedPage;
            previous?.SendNavigatingFrom(new NavigatingFromEventArgs());
            section.PushedPages.Add(page);
            section.AddLogicalChildInternal(page);
            page.Navigation = this;
            if (IsShown) { previous?.SendDisappearing(); page.SendAppearing(); }
            previous?.SendNavigatedFrom(new NavigatedFromEventArgs(page));
            page.SendNavigatedTo(new NavigatedToEventArgs(previous));
            return Task.CompletedTask;
        }

        internal Task<Page> DoPopAsync(bool animated)
        {
            if (section.PushedPages.Count == 0) return Task.FromResult<Page>(null);
            var page = section.PushedPages[^1];
            page.SendNavigatingFrom(new NavigatingFromEventArgs());
            section.PushedPages.RemoveAt(section.PushedPages.Count - 1);
            var current = section.DisplayedPage;
            if (IsShown) { page.SendDisappearing(); current?.SendAppearing(); }
            section.RemoveLogicalChildInternal(page);
            page.SendNavigatedFrom(new NavigatedFromEventArgs(current));
            current?.SendNavigatedTo(new NavigatedToEventArgs(page));
            return Task.FromResult(page);
        }

        internal Task DoPopToRootAsync()
        {
            if (section.PushedPages.Count == 0) return Task.CompletedTask;
            var top = section.PushedPages[^1];
            var removed = section.PushedPages.ToList();
            section.PushedPages.Clear();
            var root = section.DisplayedPage;
            if (IsShown) { top.SendDisappearing(); root?.SendAppearing(); }
            foreach (var p in removed) section.RemoveLogicalChildInternal(p);
            top.SendNavigatedFrom(new NavigatedFromEventArgs(root));
            root?.SendNavigatedTo(new NavigatedToEventArgs(top));
            return Task.CompletedTask;
        }

        /// <summary>Whether this section is the one the (appeared) Shell shows.</summary>
        bool IsShown
        {
            get
            {
                var shell = Shell;
                return shell != null && shell.HasAppeared && ReferenceEquals(shell.CurrentItem?.CurrentItem, section)
                    && (Application.Current == null || Application.Current.ModalStackInternal.Count == 0);
            }
        }
    }

    public interface IShellController { }

    [ContentProperty(nameof(Items))]
    public partial class Shell : Page, IShellController, IFlyoutView
    {
        public static readonly BindableProperty CurrentItemProperty = BP.Create<ShellItem>(nameof(CurrentItem), typeof(Shell), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((Shell)b).OnCurrentItemSet((ShellItem)o, (ShellItem)n));
        public static readonly BindableProperty FlyoutIsPresentedProperty = BP.Create<bool>(nameof(FlyoutIsPresented), typeof(Shell), false, BindingMode.TwoWay);
        public static readonly BindableProperty FlyoutHeaderProperty = BP.Create<object>(nameof(FlyoutHeader), typeof(Shell));
        public static readonly BindableProperty FlyoutFooterProperty = BP.Create<object>(nameof(FlyoutFooter), typeof(Shell));
        public static readonly BindableProperty FlyoutHeaderTemplateProperty = BP.Create<DataTemplate>(nameof(FlyoutHeaderTemplate), typeof(Shell));
        public static readonly BindableProperty FlyoutFooterTemplateProperty = BP.Create<DataTemplate>(nameof(FlyoutFooterTemplate), typeof(Shell));
        public static readonly BindableProperty FlyoutHeaderBehaviorProperty = BP.Create<FlyoutHeaderBehavior>(nameof(FlyoutHeaderBehavior), typeof(Shell));
        public static readonly BindableProperty FlyoutVerticalScrollModeProperty = BP.Create<ScrollMode>(nameof(FlyoutVerticalScrollMode), typeof(Shell), ScrollMode.Auto);
        public static readonly BindableProperty FlyoutBackgroundColorProperty = BP.Create<Color>(nameof(FlyoutBackgroundColor), typeof(Shell));
        public static readonly BindableProperty FlyoutBackgroundProperty = BP.Create<Brush>(nameof(FlyoutBackground), typeof(Shell));
        public static readonly BindableProperty FlyoutBackgroundImageProperty = BP.Create<ImageSource>(nameof(FlyoutBackgroundImage), typeof(Shell));
        public static readonly BindableProperty FlyoutBackgroundImageAspectProperty = BP.Create<Aspect>(nameof(FlyoutBackgroundImageAspect), typeof(Shell));
        public static readonly BindableProperty FlyoutBackdropProperty = BindableProperty.CreateAttached("FlyoutBackdrop", typeof(Brush), typeof(Shell), null);
        public static readonly BindableProperty FlyoutWidthProperty = BindableProperty.CreateAttached("FlyoutWidth", typeof(double), typeof(Shell), -1d);
        public static readonly BindableProperty FlyoutHeightProperty = BindableProperty.CreateAttached("FlyoutHeight", typeof(double), typeof(Shell), -1d);
        public static readonly BindableProperty FlyoutIconProperty = BP.Create<ImageSource>(nameof(FlyoutIcon), typeof(Shell));
        public static readonly BindableProperty FlyoutContentProperty = BP.Create<object>(nameof(FlyoutContent), typeof(Shell));
        public static readonly BindableProperty FlyoutContentTemplateProperty = BP.Create<DataTemplate>(nameof(FlyoutContentTemplate), typeof(Shell));

        public static readonly BindableProperty FlyoutBehaviorProperty = BindableProperty.CreateAttached("FlyoutBehavior", typeof(FlyoutBehavior), typeof(Shell), FlyoutBehavior.Flyout);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.CreateAttached(nameof(ItemTemplate), typeof(DataTemplate), typeof(Shell), null);
        public static readonly BindableProperty MenuItemTemplateProperty = BindableProperty.CreateAttached(nameof(MenuItemTemplate), typeof(DataTemplate), typeof(Shell), null);
        public static readonly BindableProperty FlyoutItemIsVisibleProperty = BindableProperty.CreateAttached("FlyoutItemIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty BackButtonBehaviorProperty = BindableProperty.CreateAttached("BackButtonBehavior", typeof(BackButtonBehavior), typeof(Shell), null);
        public static readonly BindableProperty PresentationModeProperty = BindableProperty.CreateAttached("PresentationMode", typeof(PresentationMode), typeof(Shell), PresentationMode.Animated);
        public static readonly BindableProperty NavBarIsVisibleProperty = BindableProperty.CreateAttached("NavBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty NavBarHasShadowProperty = BindableProperty.CreateAttached("NavBarHasShadow", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty TabBarIsVisibleProperty = BindableProperty.CreateAttached("TabBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(Shell), null);
        public static readonly BindableProperty SearchHandlerProperty = BindableProperty.CreateAttached("SearchHandler", typeof(object), typeof(Shell), null);
        public new static readonly BindableProperty BackgroundColorProperty = BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty DisabledColorProperty = BindableProperty.CreateAttached("DisabledColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty ForegroundColorProperty = BindableProperty.CreateAttached("ForegroundColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TitleColorProperty = BindableProperty.CreateAttached("TitleColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty UnselectedColorProperty = BindableProperty.CreateAttached("UnselectedColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TabBarBackgroundColorProperty = BindableProperty.CreateAttached("TabBarBackgroundColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TabBarDisabledColorProperty = BindableProperty.CreateAttached("TabBarDisabledColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TabBarForegroundColorProperty = BindableProperty.CreateAttached("TabBarForegroundColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TabBarTitleColorProperty = BindableProperty.CreateAttached("TabBarTitleColor", typeof(Color), typeof(Shell), null);
        public static readonly BindableProperty TabBarUnselectedColorProperty = BindableProperty.CreateAttached("TabBarUnselectedColor", typeof(Color), typeof(Shell), null);

        readonly ShellItemCollection items;
        ShellNavigationState lastState;

        public Shell()
        {
            items = new ShellItemCollection(this);
            items.CollectionChanged += (s, e) =>
            {
                if (CurrentItem == null && items.FirstOrDefault(i => i is not MenuShellItem) is ShellItem first) CurrentItem = first;
            };
            Navigation = new ShellNavigationProxy(this);
        }

        /// <summary>The Shell shown by the application (MainPage), as in MAUI.</summary>
        public static Shell Current => Application.Current?.MainPage as Shell;

        public IList<ShellItem> Items => items;
        public ShellItem CurrentItem { get => (ShellItem)GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public ShellNavigationState CurrentState => new ShellNavigationState(BuildLocation());
        /// <summary>The page shown: the top modal page when there is one, else the current section's page (as MAUI's PresentedPage).</summary>
        public Page CurrentPage
        {
            get
            {
                var app = Application.Current;
                if (app != null && app.ModalStackInternal.Count > 0 && ReferenceEquals(app.MainPage, this)) return app.ModalStackInternal[^1];
                return SectionPage;
            }
        }

        internal Page SectionPage => CurrentItem?.CurrentItem?.DisplayedPage;
        public bool FlyoutIsPresented { get => (bool)GetValue(FlyoutIsPresentedProperty); set => SetValue(FlyoutIsPresentedProperty, value); }
        public object FlyoutHeader { get => GetValue(FlyoutHeaderProperty); set => SetValue(FlyoutHeaderProperty, value); }
        public object FlyoutFooter { get => GetValue(FlyoutFooterProperty); set => SetValue(FlyoutFooterProperty, value); }
        public DataTemplate FlyoutHeaderTemplate { get => (DataTemplate)GetValue(FlyoutHeaderTemplateProperty); set => SetValue(FlyoutHeaderTemplateProperty, value); }
        public DataTemplate FlyoutFooterTemplate { get => (DataTemplate)GetValue(FlyoutFooterTemplateProperty); set => SetValue(FlyoutFooterTemplateProperty, value); }
        public FlyoutHeaderBehavior FlyoutHeaderBehavior { get => (FlyoutHeaderBehavior)GetValue(FlyoutHeaderBehaviorProperty); set => SetValue(FlyoutHeaderBehaviorProperty, value); }
        public ScrollMode FlyoutVerticalScrollMode { get => (ScrollMode)GetValue(FlyoutVerticalScrollModeProperty); set => SetValue(FlyoutVerticalScrollModeProperty, value); }
        public Color FlyoutBackgroundColor { get => (Color)GetValue(FlyoutBackgroundColorProperty); set => SetValue(FlyoutBackgroundColorProperty, value); }
        public Brush FlyoutBackground { get => (Brush)GetValue(FlyoutBackgroundProperty); set => SetValue(FlyoutBackgroundProperty, value); }
        public ImageSource FlyoutBackgroundImage { get => (ImageSource)GetValue(FlyoutBackgroundImageProperty); set => SetValue(FlyoutBackgroundImageProperty, value); }
        public Aspect FlyoutBackgroundImageAspect { get => (Aspect)GetValue(FlyoutBackgroundImageAspectProperty); set => SetValue(FlyoutBackgroundImageAspectProperty, value); }
        public Brush FlyoutBackdrop { get => (Brush)GetValue(FlyoutBackdropProperty); set => SetValue(FlyoutBackdropProperty, value); }
        public double FlyoutWidth { get => (double)GetValue(FlyoutWidthProperty); set => SetValue(FlyoutWidthProperty, value); }
        public double FlyoutHeight { get => (double)GetValue(FlyoutHeightProperty); set => SetValue(FlyoutHeightProperty, value); }
        public ImageSource FlyoutIcon { get => (ImageSource)GetValue(FlyoutIconProperty); set => SetValue(FlyoutIconProperty, value); }
        public object FlyoutContent { get => GetValue(FlyoutContentProperty); set => SetValue(FlyoutContentProperty, value); }
        public DataTemplate FlyoutContentTemplate { get => (DataTemplate)GetValue(FlyoutContentTemplateProperty); set => SetValue(FlyoutContentTemplateProperty, value); }
        public FlyoutBehavior FlyoutBehavior { get => (FlyoutBehavior)GetValue(FlyoutBehaviorProperty); set => SetValue(FlyoutBehaviorProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate MenuItemTemplate { get => (DataTemplate)GetValue(MenuItemTemplateProperty); set => SetValue(MenuItemTemplateProperty, value); }
        /// <summary>
        /// Gives only the visible top-level items as one flat sequence; MAUI's FlyoutItems is
        /// grouped and, for an item whose FlyoutDisplayOptions is AsMultipleItems, lists its
        /// sections and contents instead.
        /// </summary>
        public IEnumerable<BaseShellItem> FlyoutItems => items.Where(i => i.IsVisible && GetFlyoutItemIsVisible(i));

        public event EventHandler<ShellNavigatingEventArgs> Navigating;
        public event EventHandler<ShellNavigatedEventArgs> Navigated;

        protected virtual void OnNavigating(ShellNavigatingEventArgs args) { }
        protected virtual void OnNavigated(ShellNavigatedEventArgs args) { }

        // ---------- attached properties ----------
        public static FlyoutBehavior GetFlyoutBehavior(BindableObject obj) => (FlyoutBehavior)obj.GetValue(FlyoutBehaviorProperty);
        public static void SetFlyoutBehavior(BindableObject obj, FlyoutBehavior value) => obj.SetValue(FlyoutBehaviorProperty, value);
        public static DataTemplate GetItemTemplate(BindableObject obj) => (DataTemplate)obj.GetValue(ItemTemplateProperty);
        public static void SetItemTemplate(BindableObject obj, DataTemplate value) => obj.SetValue(ItemTemplateProperty, value);
        public static DataTemplate GetMenuItemTemplate(BindableObject obj) => (DataTemplate)obj.GetValue(MenuItemTemplateProperty);
        public static void SetMenuItemTemplate(BindableObject obj, DataTemplate value) => obj.SetValue(MenuItemTemplateProperty, value);
        public static bool GetFlyoutItemIsVisible(BindableObject obj) => (bool)obj.GetValue(FlyoutItemIsVisibleProperty);
        public static void SetFlyoutItemIsVisible(BindableObject obj, bool value) => obj.SetValue(FlyoutItemIsVisibleProperty, value);
        public static BackButtonBehavior GetBackButtonBehavior(BindableObject obj) => (BackButtonBehavior)obj.GetValue(BackButtonBehaviorProperty);
        public static void SetBackButtonBehavior(BindableObject obj, BackButtonBehavior behavior) => obj.SetValue(BackButtonBehaviorProperty, behavior);
        public static PresentationMode GetPresentationMode(BindableObject obj) => (PresentationMode)obj.GetValue(PresentationModeProperty);
        public static void SetPresentationMode(BindableObject obj, PresentationMode value) => obj.SetValue(PresentationModeProperty, value);
        public static bool GetNavBarIsVisible(BindableObject obj) => (bool)obj.GetValue(NavBarIsVisibleProperty);
        public static void SetNavBarIsVisible(BindableObject obj, bool value) => obj.SetValue(NavBarIsVisibleProperty, value);
        public static bool GetNavBarHasShadow(BindableObject obj) => (bool)obj.GetValue(NavBarHasShadowProperty);
        public static void SetNavBarHasShadow(BindableObject obj, bool value) => obj.SetValue(NavBarHasShadowProperty, value);
        public static bool GetTabBarIsVisible(BindableObject obj) => (bool)obj.GetValue(TabBarIsVisibleProperty);
        public static void SetTabBarIsVisible(BindableObject obj, bool value) => obj.SetValue(TabBarIsVisibleProperty, value);
        public static View GetTitleView(BindableObject obj) => (View)obj.GetValue(TitleViewProperty);
        public static void SetTitleView(BindableObject obj, View value) => obj.SetValue(TitleViewProperty, value);
        public static Color GetBackgroundColor(BindableObject obj) => (Color)obj.GetValue(BackgroundColorProperty);
        public static void SetBackgroundColor(BindableObject obj, Color value) => obj.SetValue(BackgroundColorProperty, value);
        public static Color GetDisabledColor(BindableObject obj) => (Color)obj.GetValue(DisabledColorProperty);
        public static void SetDisabledColor(BindableObject obj, Color value) => obj.SetValue(DisabledColorProperty, value);
        public static Color GetForegroundColor(BindableObject obj) => (Color)obj.GetValue(ForegroundColorProperty);
        public static void SetForegroundColor(BindableObject obj, Color value) => obj.SetValue(ForegroundColorProperty, value);
        public static Color GetTitleColor(BindableObject obj) => (Color)obj.GetValue(TitleColorProperty);
        public static void SetTitleColor(BindableObject obj, Color value) => obj.SetValue(TitleColorProperty, value);
        public static Color GetUnselectedColor(BindableObject obj) => (Color)obj.GetValue(UnselectedColorProperty);
        public static void SetUnselectedColor(BindableObject obj, Color value) => obj.SetValue(UnselectedColorProperty, value);
        public static Color GetTabBarBackgroundColor(BindableObject obj) => (Color)obj.GetValue(TabBarBackgroundColorProperty);
        public static void SetTabBarBackgroundColor(BindableObject obj, Color value) => obj.SetValue(TabBarBackgroundColorProperty, value);
        public static Color GetTabBarForegroundColor(BindableObject obj) => (Color)obj.GetValue(TabBarForegroundColorProperty);
        public static void SetTabBarForegroundColor(BindableObject obj, Color value) => obj.SetValue(TabBarForegroundColorProperty, value);
        public static Color GetTabBarTitleColor(BindableObject obj) => (Color)obj.GetValue(TabBarTitleColorProperty);
        public static void SetTabBarTitleColor(BindableObject obj, Color value) => obj.SetValue(TabBarTitleColorProperty, value);
        public static Color GetTabBarUnselectedColor(BindableObject obj) => (Color)obj.GetValue(TabBarUnselectedColorProperty);
        public static void SetTabBarUnselectedColor(BindableObject obj, Color value) => obj.SetValue(TabBarUnselectedColorProperty, value);
        public static Color GetTabBarDisabledColor(BindableObject obj) => (Color)obj.GetValue(TabBarDisabledColorProperty);
        public static void SetTabBarDisabledColor(BindableObject obj, Color value) => obj.SetValue(TabBarDisabledColorProperty, value);

        // ---------- lifecycle ----------
        internal override IEnumerable<Page> VisibleChildPages() => SectionPage == null ? Enumerable.Empty<Page>() : new[] { SectionPage };
        internal override Page VisiblePage => SectionPage?.VisiblePage ?? this;

        protected override bool OnBackButtonPressed()
        {
            var page = CurrentPage;
            if (page != null && page.SendBackButtonPressed()) return true;
            var section = CurrentItem?.CurrentItem;
            if (section != null && section.PushedPages.Count > 0)
            {
                _ = section.Navigation.PopAsync();
                return true;
            }
            return false;
        }

        void OnCurrentItemSet(ShellItem oldItem, ShellItem newItem)
        {
            if (newItem != null && !items.Contains(newItem) && newItem.Parent == null) AddLogicalChildInternal(newItem);
            if (!HasAppeared || switching) return;
            // Set from code while shown (e.g. a flyout tap): the old page goes, the new one comes, with the Shell's events.
            var oldPage = oldItem?.CurrentItem?.DisplayedPage;
            var newPage = newItem?.CurrentItem?.DisplayedPage;
            var previous = lastState ?? CurrentState;
            var args = new ShellNavigatingEventArgs(previous, CurrentState, ShellNavigationSource.ShellItemChanged, false);
            OnNavigating(args);
            Navigating?.Invoke(this, args);
            if (!ReferenceEquals(oldPage, newPage)) { oldPage?.SendDisappearing(); newPage?.SendAppearing(); }
            RaiseNavigated(previous, ShellNavigationSource.ShellItemChanged);
        }

        bool switching;

        // ---------- navigation ----------
        public Task GoToAsync(ShellNavigationState state) => GoToAsync(state, true, null);
        public Task GoToAsync(ShellNavigationState state, bool animate) => GoToAsync(state, animate, null);
        public Task GoToAsync(ShellNavigationState state, IDictionary<string, object> parameters) => GoToAsync(state, true, parameters);
        public Task GoToAsync(ShellNavigationState state, ShellNavigationQueryParameters shellNavigationQueryParameters) => GoToAsync(state, true, shellNavigationQueryParameters);
        public Task GoToAsync(ShellNavigationState state, bool animate, ShellNavigationQueryParameters shellNavigationQueryParameters) => GoToAsync(state, animate, (IDictionary<string, object>)shellNavigationQueryParameters);

        public async Task GoToAsync(ShellNavigationState state, bool animate, IDictionary<string, object> parameters)
        {
            if (state == null) throw new ArgumentNullException(nameof(state));
            var text = state.Text;
            var query = new Dictionary<string, object>();
            var q = text.IndexOf('?');
            if (q >= 0)
            {
                foreach (var pair in text.Substring(q + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var eq = pair.IndexOf('=');
                    var key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                    var value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                    query[key] = value;
                }
                text = text.Substring(0, q);
            }
            if (parameters != null) foreach (var p in parameters) query[p.Key] = p.Value;

            var plan = Plan(text);
            var target = new ShellNavigationState(plan.TargetLocation + (q >= 0 ? state.Text.Substring(q) : ""));
            var previous = CurrentState;
            var navigating = new ShellNavigatingEventArgs(previous, target, plan.Source, true);
            OnNavigating(navigating);
            Navigating?.Invoke(this, navigating);
            await navigating.WaitForDeferralAsync();
            if (navigating.Cancelled) return;

            var oldPage = HasAppeared ? Application.Current?.VisiblePage ?? CurrentPage : null;
            switching = true;
            try { plan.Apply(); }
            finally { switching = false; }

            var page = SectionPage;
            if (page != null && query.Count > 0) ApplyQueryAttributes(page, query);
            if (HasAppeared && !ReferenceEquals(oldPage, page))
            {
                oldPage?.SendDisappearing();
                page?.SendAppearing();
                page?.SendNavigatedTo(new NavigatedToEventArgs(oldPage));
            }
            RaiseNavigated(previous, plan.Source);
        }

        internal async Task NavigateAsync(ShellNavigationSource source, Func<Task> action)
        {
            var previous = CurrentState;
            // Target repeats the current location, because the new stack is known only after the
            // action runs; MAUI's Navigating for a push or pop carries the location being
            // navigated to.
            var navigating = new ShellNavigatingEventArgs(previous, previous, source, true);
            OnNavigating(navigating);
            Navigating?.Invoke(this, navigating);
            await navigating.WaitForDeferralAsync();
            if (navigating.Cancelled) return;
            await action();
            RaiseNavigated(previous, source);
        }

        void RaiseNavigated(ShellNavigationState previous, ShellNavigationSource source)
        {
            var current = CurrentState;
            lastState = current;
            var args = new ShellNavigatedEventArgs(previous, current, source);
            OnNavigated(args);
            Navigated?.Invoke(this, args);
        }

        /// <summary>What a GoToAsync will do: its target location, its source, and the change itself (applied after Navigating).</summary>
        sealed class NavigationPlan
        {
            public string TargetLocation;
            public ShellNavigationSource Source;
            public Action Apply;
        }

        NavigationPlan Plan(string route)
        {
            var services = MauiApp.Current?.Services;
            var segments = route.Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
            bool absolute = route.StartsWith("//") || route.StartsWith("/");

            if (absolute)
            {
                if (!TryFindShellElement(segments, out var item, out var section, out var content, out var consumed))
                    throw new ArgumentException($"unable to figure out route for: {route}", nameof(route));
                var pushed = segments.Skip(consumed).ToList();
                foreach (var r in pushed)
                    if (!Routing.IsRegistered(r)) throw new ArgumentException($"unable to figure out route for: {route}", nameof(route));
                var source = !ReferenceEquals(item, CurrentItem) ? ShellNavigationSource.ShellItemChanged
                    : !ReferenceEquals(section, CurrentItem?.CurrentItem) ? ShellNavigationSource.ShellSectionChanged
                    : !ReferenceEquals(content, section.CurrentItem) ? ShellNavigationSource.ShellContentChanged
                    : pushed.Count > 0 ? ShellNavigationSource.Push
                    : section.PushedPages.Count > 0 ? ShellNavigationSource.PopToRoot : ShellNavigationSource.Unknown;
                return new NavigationPlan
                {
                    Source = source,
                    TargetLocation = "//" + string.Join("/", ExplicitRoutes(item, section, content).Concat(pushed)),
                    Apply = () =>
                    {
                        var nav = (ShellSectionNavigation)section.Navigation;
                        var app = Application.Current;
                        app?.ClearModalStack();
                        ClearStack(section);
                        section.CurrentItem = content;
                        item.CurrentItem = section;
                        CurrentItem = item;
                        foreach (var r in pushed) PushRoute(section, r, services);
                    },
                };
            }

            // Relative: ".." pops, a registered route is pushed on the current section.
            var current = CurrentItem?.CurrentItem ?? throw new InvalidOperationException("The Shell has no current item to navigate from.");
            var location = BuildLocation().Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
            int pops = 0;
            var pushes = new List<string>();
            // A segment that is not "..", "." or a registered route but names a shell element
            // makes this restart as an absolute route from the segments after the leading ".." and
            // "."; MAUI throws for relative routes to shell elements.
            foreach (var segment in segments)
            {
                if (segment == "..")
                {
                    if (pushes.Count > 0) pushes.RemoveAt(pushes.Count - 1);
                    else pops++;
                    if (location.Count > 0) location.RemoveAt(location.Count - 1);
                }
                else if (segment == ".") { }
                else if (Routing.IsRegistered(segment)) { pushes.Add(segment); location.Add(segment); }
                else if (TryFindShellElement(segments.SkipWhile(s => s == ".." || s == ".").ToList(), out _, out _, out _, out _))
                    return Plan("//" + string.Join("/", segments.SkipWhile(s => s == ".." || s == ".")));
                else throw new ArgumentException($"unable to figure out route for: {route}", nameof(route));
            }
            return new NavigationPlan
            {
                Source = pushes.Count > 0 && pops == 0 ? ShellNavigationSource.Push : pops > 0 && pushes.Count == 0 ? ShellNavigationSource.Pop
                    : pops > 0 ? ShellNavigationSource.Remove : ShellNavigationSource.Unknown,
                TargetLocation = "//" + string.Join("/", location),
                Apply = () =>
                {
                    for (int i = 0; i < pops; i++)
                    {
                        var app = Application.Current;
                        if (app != null && app.ModalStackInternal.Count > 0) _ = app.PopModalAsync(app.ModalStackInternal[^1], false);
                        else _ = ((ShellSectionNavigation)current.Navigation).DoPopAsync(false);
                    }
                    foreach (var r in pushes) PushRoute(current, r, services);
                },
            };
        }

        static void ClearStack(ShellSection section)
        {
            foreach (var p in section.PushedPages.ToList())
            {
                p.SendDisappearing();
                section.RemoveLogicalChildInternal(p);
            }
            section.PushedPages.Clear();
        }

        static void PushRoute(ShellSection section, string route, IServiceProvider services)
        {
            var element = Routing.GetOrCreateContent(route, services);
            var page = element as Page ?? (element is ShellContent sc ? sc.GetOrCreatePage() : null)
                ?? throw new InvalidOperationException($"The route {route} does not give a page.");
            Routing.SetRoute(page, route);
            var nav = (ShellSectionNavigation)section.Navigation;
            var previous = section.DisplayedPage;
            section.PushedPages.Add(page);
            section.AddLogicalChildInternal(page);
            page.Navigation = nav;
        }

        bool TryFindShellElement(List<string> segments, out ShellItem item, out ShellSection section, out ShellContent content, out int consumed)
        {
            item = null; section = null; content = null; consumed = 0;
            if (segments.Count == 0) return false;
            foreach (var i in items)
            {
                if (i is MenuShellItem) continue;
                foreach (var s in i.Items)
                {
                    foreach (var c in s.Items)
                    {
                        // Routes may be skipped at the upper levels ("//contentRoute", "//itemRoute/contentRoute");
                        // below the deepest level named, the current (or first) section/content is taken.
                        int k = 0, deepest = -1;
                        if (segments[k] == i.Route) { k++; deepest = 0; }
                        if (k < segments.Count && segments[k] == s.Route) { k++; deepest = 1; }
                        if (k < segments.Count && segments[k] == c.Route) { k++; deepest = 2; }
                        if (k == 0 || k <= consumed) continue;
                        if (deepest < 2 && !ReferenceEquals(c, s.CurrentItem ?? s.Items.FirstOrDefault())) continue;
                        if (deepest < 1 && !ReferenceEquals(s, i.CurrentItem ?? i.Items.FirstOrDefault())) continue;
                        item = i; section = s; content = c; consumed = k;
                    }
                }
            }
            return item != null;
        }

        static IEnumerable<string> ExplicitRoutes(ShellItem item, ShellSection section, ShellContent content)
            => new[] { item.Route, section.Route, content.Route }.Where(r => !Routing.IsImplicit(r));

        string BuildLocation()
        {
            var item = CurrentItem;
            var section = item?.CurrentItem;
            var content = section?.CurrentItem;
            if (content == null) return "";
            var parts = ExplicitRoutes(item, section, content).ToList();
            foreach (var p in section.PushedPages)
            {
                var r = Routing.GetRoute(p);
                parts.Add(Routing.IsImplicit(r) ? p.GetType().Name : r);
            }
            return "//" + string.Join("/", parts);
        }

        /// <summary>As MAUI does: the page, then its BindingContext, get IQueryAttributable.ApplyQueryAttributes and [QueryProperty] values.</summary>
        internal static void ApplyQueryAttributes(object target, IDictionary<string, object> query)
        {
            if (target == null) return;
            if (target is IQueryAttributable attributable) attributable.ApplyQueryAttributes(new Dictionary<string, object>(query));
            foreach (var attribute in target.GetType().GetCustomAttributes<QueryPropertyAttribute>(true))
            {
                if (!query.TryGetValue(attribute.QueryId, out var value)) continue;
                var property = target.GetType().GetProperty(attribute.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (property == null || !property.CanWrite) continue;
                if (value != null && !property.PropertyType.IsInstanceOfType(value) && !BindingEngine.ConvertTo(value, property.PropertyType, out value)) continue;
                property.SetValue(target, value);
            }
            if (target is BindableObject bindable && bindable.BindingContext != null && !ReferenceEquals(bindable.BindingContext, target))
                ApplyQueryAttributes(bindable.BindingContext, query);
        }

        /// <summary>Shell.Navigation: the current section's stack and the application's modal stack.</summary>
        sealed class ShellNavigationProxy : INavigation
        {
            readonly Shell shell;
            public ShellNavigationProxy(Shell shell) => this.shell = shell;
            INavigation Inner => shell.CurrentItem?.CurrentItem?.Navigation ?? new NavigationProxy(shell);
            public IReadOnlyList<Page> ModalStack => Inner.ModalStack;
            public IReadOnlyList<Page> NavigationStack => Inner.NavigationStack;
            public void InsertPageBefore(Page page, Page before) => Inner.InsertPageBefore(page, before);
            public Task<Page> PopAsync() => Inner.PopAsync();
            public Task<Page> PopAsync(bool animated) => Inner.PopAsync(animated);
            public Task<Page> PopModalAsync() => Inner.PopModalAsync();
            public Task<Page> PopModalAsync(bool animated) => Inner.PopModalAsync(animated);
            public Task PopToRootAsync() => Inner.PopToRootAsync();
            public Task PopToRootAsync(bool animated) => Inner.PopToRootAsync(animated);
            public Task PushAsync(Page page) => Inner.PushAsync(page);
            public Task PushAsync(Page page, bool animated) => Inner.PushAsync(page, animated);
            public Task PushModalAsync(Page page) => Inner.PushModalAsync(page);
            public Task PushModalAsync(Page page, bool animated) => Inner.PushModalAsync(page, animated);
            public void RemovePage(Page page) => Inner.RemovePage(page);
        }
    }
}
