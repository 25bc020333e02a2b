/*
 * Lets XAML bind any named event of an element to an ICommand. On attach it finds the event by
 * reflection, builds a delegate of that event's own handler type pointing at OnEvent, and
 * subscribes it. On detach it removes that same delegate. The behavior copies the element's
 * BindingContext and follows its changes, so bindings on Command and CommandParameter resolve
 * against the element's view model.
 */
using System.Reflection;
using System.Windows.Input;

namespace Lanrobex.App.Behaviors;

/// <summary>
/// Executes Command each time the event EventName of the element is raised.
/// </summary>
public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    /// <summary>
    /// Kept so BindingContextChanged can re-read the element's context. The handler field keeps the
    /// exact delegate instance, which RemoveEventHandler needs.
    /// </summary>
    private VisualElement element;
    private EventInfo eventInfo;
    private Delegate handler;

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        element = bindable;
        // Behaviors do not inherit the attached element's BindingContext, so it is copied here and
        // refreshed by OnBindingContextChanged.
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnBindingContextChanged;
        // EventName is read once, at attach time, so it must already be set by then. A name the
        // element type does not declare leaves eventInfo null, and no handler is added.
        eventInfo = bindable.GetType().GetEvent(EventName);
        if (eventInfo == null)
            return;

        var method = typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
        // CreateDelegate binds OnEvent to this instance under the event's handler type. For
        // example, EventHandler<FocusEventArgs> is accepted because its argument derives from
        // EventArgs. A signature that is not compatible makes CreateDelegate throw.
        handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
        eventInfo.AddEventHandler(bindable, handler);
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        base.OnDetachingFrom(bindable);
        if (eventInfo != null && handler != null)
            eventInfo.RemoveEventHandler(bindable, handler);

        bindable.BindingContextChanged -= OnBindingContextChanged;
        BindingContext = null;
        element = null;
    }

    private void OnBindingContextChanged(object sender, EventArgs e)
    {
        BindingContext = element?.BindingContext;
    }

    private void OnEvent(object sender, EventArgs e)
    {
        // The event's own args are ignored; only CommandParameter is passed. Nothing runs when
        // Command is null or CanExecute returns false.
        if (Command?.CanExecute(CommandParameter) == true)
            Command.Execute(CommandParameter);
    }
}
