// Stand-in for Microsoft.Maui.Core (MAUI is not served here): the core interfaces (IElement, IView, handlers, context).
namespace Microsoft.Maui
{
    public interface IElement
    {
        IElementHandler Handler { get; set; }
        IElement Parent { get; }
    }

    public interface ITransform { }

    /// <summary>
    /// IView declares no members here, unlike MAUI's IView, which carries layout members such as
    /// Frame, Measure and Arrange. The control interfaces below are likewise empty markers.
    /// </summary>
    public interface IView : IElement, ITransform { }

    public interface IElementHandler
    {
        object PlatformView { get; }
        IElement VirtualView { get; }
        IMauiContext MauiContext { get; }
        void SetMauiContext(IMauiContext mauiContext);
        void SetVirtualView(IElement view);
        void UpdateValue(string property);
        void Invoke(string command, object args = null);
        void DisconnectHandler();
    }

    public interface IViewHandler : IElementHandler
    {
        new IView VirtualView { get; }
    }

    public interface IMauiContext
    {
        IServiceProvider Services { get; }
        IMauiHandlersFactory Handlers { get; }
    }

    public interface IMauiHandlersFactory
    {
        Type GetHandlerType(Type iview);
        IElementHandler GetHandler(Type type);
    }

    public interface IApplication : IElement
    {
        IWindow CreateWindow(IActivationState activationState);
    }
    public interface IWindow : IElement { }
    public interface ITextInput : IView { }
    public interface IEntry : ITextInput { }
    public interface IEditor : ITextInput { }
    public interface ISearchBar : ITextInput { }
    public interface IRadioButton : IView { }
    public interface IScrollView : IView { }
    public interface ILayout : IView { }
    public interface IImageSource { bool IsEmpty { get; } }
    public interface IPadding { Thickness Padding { get; } }
    public interface ITextStyle { }
    public interface IImage : IView { }
    public interface IButton : IView { }
    public interface ILabel : IView { }
    public interface IPicker : IView { }
    public interface ICheckBox : IView { }
    public interface ISwitch : IView { }
    public interface IDatePicker : IView { }
    public interface ITimePicker : IView { }
    public interface IWebView : IView { }
    public interface IBorderView : IView { }
    public interface IContentView : IView { }
    public interface IShapeView : IView { }
    public interface IActivityIndicator : IView { }
    public interface IProgress : IView { }
    public interface ISlider : IView { }
    public interface IStepper : IView { }
    public interface IImageButton : IView { }
    public interface IIndicatorView : IView { }
    public interface ISwipeView : IView { }
    public interface IRefreshView : IView { }
    public interface IFlyoutView : IView { }
    public interface IToolbar : IElement { }
    public interface IMenuElement : IElement { }
    public interface ITitledElement : IElement { string Title { get; } }
    public interface ISafeAreaView { }
    public interface IFontElement { }
    public interface ITextElement { }
    public interface IShadow { }
}
