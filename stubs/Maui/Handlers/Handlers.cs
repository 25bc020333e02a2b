// Stand-in for Microsoft.Maui.Handlers (MAUI is not served here): handler base types and property mappers; there is no
// platform view, so mappings are recorded and run only against the virtual view when asked (UpdateValue).
namespace Microsoft.Maui
{
    public interface IPropertyMapper
    {
        IEnumerable<string> GetKeys();
        void UpdateProperties(IElementHandler elementHandler, IElement virtualView);
        void UpdateProperty(IElementHandler elementHandler, IElement virtualView, string property);
    }

    public interface IPropertyMapper<out TVirtualView, out TViewHandler> : IPropertyMapper
        where TVirtualView : IElement where TViewHandler : IElementHandler
    {
        void Add(string key, Action<TViewHandler, TVirtualView> action);
    }

    public class PropertyMapper : IPropertyMapper
    {
        protected readonly Dictionary<string, Action<IElementHandler, IElement>> Mappings = new();
        readonly IPropertyMapper[] chained;

        public PropertyMapper(params IPropertyMapper[] chained) => this.chained = chained ?? Array.Empty<IPropertyMapper>();

        public IEnumerable<string> GetKeys() => Mappings.Keys.Concat(chained.SelectMany(c => c.GetKeys())).Distinct();

        public void UpdateProperties(IElementHandler elementHandler, IElement virtualView)
        {
            foreach (var key in GetKeys()) UpdateProperty(elementHandler, virtualView, key);
        }

        public virtual void UpdateProperty(IElementHandler elementHandler, IElement virtualView, string property)
        {
            if (Mappings.TryGetValue(property, out var action)) action(elementHandler, virtualView);
            else foreach (var c in chained) c.UpdateProperty(elementHandler, virtualView, property);
        }

        internal Action<IElementHandler, IElement> GetProperty(string key)
        {
            if (Mappings.TryGetValue(key, out var action)) return action;
            foreach (var c in chained.OfType<PropertyMapper>())
                if (c.GetProperty(key) is { } a) return a;
            return null;
        }

        internal void SetProperty(string key, Action<IElementHandler, IElement> action) => Mappings[key] = action;
    }

    public class PropertyMapper<TVirtualView, TViewHandler> : PropertyMapper, IPropertyMapper<TVirtualView, TViewHandler>
        where TVirtualView : IElement where TViewHandler : IElementHandler
    {
        public PropertyMapper(params IPropertyMapper[] chained) : base(chained) { }

        public Action<TViewHandler, TVirtualView> this[string key]
        {
            get { var a = GetProperty(key); return a == null ? null : (h, v) => a(h, v); }
            set => Add(key, value);
        }

        public void Add(string key, Action<TViewHandler, TVirtualView> action)
            => SetProperty(key, (h, v) => { if (h is TViewHandler th && v is TVirtualView tv) action(th, tv); });
    }

    public interface ICommandMapper
    {
        void Invoke(IElementHandler elementHandler, IElement virtualView, string property, object args);
    }

    public class CommandMapper : ICommandMapper
    {
        protected readonly Dictionary<string, Action<IElementHandler, IElement, object>> Mappings = new();
        public void Invoke(IElementHandler elementHandler, IElement virtualView, string property, object args)
        {
            if (Mappings.TryGetValue(property, out var action)) action(elementHandler, virtualView, args);
        }
    }

    public class CommandMapper<TVirtualView, TViewHandler> : CommandMapper
        where TVirtualView : IElement where TViewHandler : IElementHandler
    {
        /// <summary>
        /// Ignores the chained mappers, so a command missing here is not looked up in the parent
        /// mappers as MAUI does.
        /// </summary>
        public CommandMapper(params ICommandMapper[] chained) { }
        public void Add(string key, Action<TViewHandler, TVirtualView, object> action)
            => Mappings[key] = (h, v, a) => { if (h is TViewHandler th && v is TVirtualView tv) action(th, tv, a); };
    }

    public static class PropertyMapperExtensions
    {
        public static void ModifyMapping<TVirtualView, TViewHandler>(this IPropertyMapper<TVirtualView, TViewHandler> propertyMapper, string key,
            Action<TViewHandler, TVirtualView, Action<IElementHandler, IElement>> method)
            where TVirtualView : IElement where TViewHandler : IElementHandler
        {
            var previous = (propertyMapper as PropertyMapper)?.GetProperty(key);
            propertyMapper.Add(key, (h, v) => method(h, v, previous));
        }

        public static void AppendToMapping<TVirtualView, TViewHandler>(this IPropertyMapper<TVirtualView, TViewHandler> propertyMapper, string key,
            Action<TViewHandler, TVirtualView> method)
            where TVirtualView : IElement where TViewHandler : IElementHandler
            => propertyMapper.ModifyMapping(key, (h, v, previous) => { previous?.Invoke(h, v); method(h, v); });

        public static void PrependToMapping<TVirtualView, TViewHandler>(this IPropertyMapper<TVirtualView, TViewHandler> propertyMapper, string key,
            Action<TViewHandler, TVirtualView> method)
            where TVirtualView : IElement where TViewHandler : IElementHandler
            => propertyMapper.ModifyMapping(key, (h, v, previous) => { method(h, v); previous?.Invoke(h, v); });
    }
}

namespace Microsoft.Maui.Handlers
{
    public abstract class ElementHandler : IElementHandler
    {
        public static IPropertyMapper<IElement, IElementHandler> ElementMapper = new PropertyMapper<IElement, IElementHandler>();
        public static CommandMapper<IElement, IElementHandler> ElementCommandMapper = new CommandMapper<IElement, IElementHandler>();

        protected readonly IPropertyMapper _mapper;
        protected readonly ICommandMapper _commandMapper;

        protected ElementHandler(IPropertyMapper mapper, ICommandMapper commandMapper = null)
        {
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _commandMapper = commandMapper;
        }

        public object PlatformView { get; protected set; }
        public IElement VirtualView { get; private set; }
        public IMauiContext MauiContext { get; private set; }
        public IServiceProvider Services => MauiContext?.Services;

        public virtual void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;

        /// <summary>
        /// Only stores the view and links its Handler; unlike MAUI it creates no platform view and
        /// runs no mappings, so properties are applied only through UpdateValue.
        /// </summary>
        public virtual void SetVirtualView(IElement view)
        {
            if (ReferenceEquals(VirtualView, view)) return;
            VirtualView = view;
            if (view != null && !ReferenceEquals(view.Handler, this)) view.Handler = this;
        }

        public virtual void UpdateValue(string property)
        {
            if (VirtualView != null) _mapper.UpdateProperty(this, VirtualView, property);
        }

        public virtual void Invoke(string command, object args = null)
        {
            if (VirtualView != null) _commandMapper?.Invoke(this, VirtualView, command, args);
        }

        /// <summary>
        /// Does nothing here, where MAUI disconnects the platform view and detaches the handler
        /// from its virtual view.
        /// </summary>
        public virtual void DisconnectHandler() { }
    }

    public abstract class ViewHandler : ElementHandler, IViewHandler
    {
        public static IPropertyMapper<IView, IViewHandler> ViewMapper = new PropertyMapper<IView, IViewHandler>(ElementMapper);
        public static CommandMapper<IView, IViewHandler> ViewCommandMapper = new CommandMapper<IView, IViewHandler>(ElementCommandMapper);

        protected ViewHandler(IPropertyMapper mapper, ICommandMapper commandMapper = null) : base(mapper, commandMapper) { }

        public bool HasContainer { get; set; }
        /// <summary>
        /// Always null, even with HasContainer set, where MAUI places the platform view in a
        /// container view.
        /// </summary>
        public object ContainerView => null;
        public new IView VirtualView => (IView)base.VirtualView;
    }

    /// <summary>A handler of a virtual view type; the platform view type is object here (nothing is rendered).</summary>
    public abstract class ViewHandler<TVirtualView, TPlatformView> : ViewHandler where TVirtualView : class, IView where TPlatformView : class
    {
        protected ViewHandler(IPropertyMapper mapper, ICommandMapper commandMapper = null) : base(mapper, commandMapper) { }
        public new TVirtualView VirtualView => base.VirtualView as TVirtualView;
        /// <summary>
        /// Stays null unless a subclass sets it, because SetVirtualView here never calls
        /// CreatePlatformView or ConnectHandler.
        /// </summary>
        public new TPlatformView PlatformView => base.PlatformView as TPlatformView;
        protected abstract TPlatformView CreatePlatformView();
        protected virtual void ConnectHandler(TPlatformView platformView) { }
        protected virtual void DisconnectHandler(TPlatformView platformView) { }
    }

    public interface IEntryHandler : IViewHandler { }
    public interface ISearchBarHandler : IViewHandler { }
    public interface IRadioButtonHandler : IViewHandler { }
    public interface IScrollViewHandler : IViewHandler { }
    public interface ILabelHandler : IViewHandler { }
    public interface IButtonHandler : IViewHandler { }
    public interface IEditorHandler : IViewHandler { }
    public interface IPickerHandler : IViewHandler { }
    public interface IDatePickerHandler : IViewHandler { }
    public interface ITimePickerHandler : IViewHandler { }

    public partial class EntryHandler : ViewHandler<IEntry, object>, IEntryHandler
    {
        public static IPropertyMapper<IEntry, IEntryHandler> Mapper = new PropertyMapper<IEntry, IEntryHandler>(ViewMapper);
        public static CommandMapper<IEntry, IEntryHandler> CommandMapper = new CommandMapper<IEntry, IEntryHandler>(ViewCommandMapper);
        public EntryHandler() : base(Mapper, CommandMapper) { }
        public EntryHandler(IPropertyMapper mapper, CommandMapper commandMapper = null) : base(mapper ?? Mapper, commandMapper ?? CommandMapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class SearchBarHandler : ViewHandler<ISearchBar, object>, ISearchBarHandler
    {
        public static IPropertyMapper<ISearchBar, ISearchBarHandler> Mapper = new PropertyMapper<ISearchBar, ISearchBarHandler>(ViewMapper);
        public static CommandMapper<ISearchBar, ISearchBarHandler> CommandMapper = new CommandMapper<ISearchBar, ISearchBarHandler>(ViewCommandMapper);
        public SearchBarHandler() : base(Mapper, CommandMapper) { }
        public SearchBarHandler(IPropertyMapper mapper, CommandMapper commandMapper = null) : base(mapper ?? Mapper, commandMapper ?? CommandMapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class EditorHandler : ViewHandler<IEditor, object>, IEditorHandler
    {
        public static IPropertyMapper<IEditor, IEditorHandler> Mapper = new PropertyMapper<IEditor, IEditorHandler>(ViewMapper);
        public EditorHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class RadioButtonHandler : ViewHandler<IRadioButton, object>, IRadioButtonHandler
    {
        public static IPropertyMapper<IRadioButton, IRadioButtonHandler> Mapper = new PropertyMapper<IRadioButton, IRadioButtonHandler>(ViewMapper);
        public RadioButtonHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class ScrollViewHandler : ViewHandler<IScrollView, object>, IScrollViewHandler
    {
        public static IPropertyMapper<IScrollView, IScrollViewHandler> Mapper = new PropertyMapper<IScrollView, IScrollViewHandler>(ViewMapper);
        public ScrollViewHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class PickerHandler : ViewHandler<IPicker, object>, IPickerHandler
    {
        public static IPropertyMapper<IPicker, IPickerHandler> Mapper = new PropertyMapper<IPicker, IPickerHandler>(ViewMapper);
        public PickerHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class DatePickerHandler : ViewHandler<IDatePicker, object>, IDatePickerHandler
    {
        public static IPropertyMapper<IDatePicker, IDatePickerHandler> Mapper = new PropertyMapper<IDatePicker, IDatePickerHandler>(ViewMapper);
        public DatePickerHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class TimePickerHandler : ViewHandler<ITimePicker, object>, ITimePickerHandler
    {
        public static IPropertyMapper<ITimePicker, ITimePickerHandler> Mapper = new PropertyMapper<ITimePicker, ITimePickerHandler>(ViewMapper);
        public TimePickerHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class LabelHandler : ViewHandler<ILabel, object>, ILabelHandler
    {
        public static IPropertyMapper<ILabel, ILabelHandler> Mapper = new PropertyMapper<ILabel, ILabelHandler>(ViewMapper);
        public LabelHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }

    public partial class ButtonHandler : ViewHandler<IButton, object>, IButtonHandler
    {
        public static IPropertyMapper<IButton, IButtonHandler> Mapper = new PropertyMapper<IButton, IButtonHandler>(ViewMapper);
        public ButtonHandler() : base(Mapper) { }
        protected override object CreatePlatformView() => new object();
    }
}
