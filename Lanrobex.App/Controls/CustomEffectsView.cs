/*
 * Adds three bindable properties to the Syncfusion effects view: a message token, a command and
 * that command's parameter. Only their declarations and typed accessors are shown here. None of
 * them is given a default, so all three are null until set or bound.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Syncfusion.Maui.Core;

namespace Lanrobex.App.Controls;

/// <summary>
/// The effects view of the app: executes the ripple when its message token is sent, and a command on a short touch.
/// </summary>
public class CustomEffectsView : SfEffectsView
{
    /// <summary>
    /// Typed as the MessageToken from the view models' base namespace, so a view model can supply
    /// it through a binding.
    /// </summary>
    public static readonly BindableProperty ExecuteRippleMessageTokenProperty = BindableProperty.Create(nameof(ExecuteRippleMessageToken), typeof(MessageToken), typeof(CustomEffectsView));
    public static readonly BindableProperty TouchUpShortCommandProperty = BindableProperty.Create(nameof(TouchUpShortCommand), typeof(ICommand), typeof(CustomEffectsView));
    /// <summary>
    /// Typed object, so any value from the binding context can be bound alongside the command.
    /// </summary>
    public static readonly BindableProperty TouchUpShortCommandParameterProperty = BindableProperty.Create(nameof(TouchUpShortCommandParameter), typeof(object), typeof(CustomEffectsView));

    public MessageToken ExecuteRippleMessageToken
    {
        get => (MessageToken)GetValue(ExecuteRippleMessageTokenProperty);
        set => SetValue(ExecuteRippleMessageTokenProperty, value);
    }

    public ICommand TouchUpShortCommand
    {
        get => (ICommand)GetValue(TouchUpShortCommandProperty);
        set => SetValue(TouchUpShortCommandProperty, value);
    }

    public object TouchUpShortCommandParameter
    {
        get => GetValue(TouchUpShortCommandParameterProperty);
        set => SetValue(TouchUpShortCommandParameterProperty, value);
    }
}
