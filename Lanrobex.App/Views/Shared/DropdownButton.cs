/*
 * Declares only bindable properties for a dropdown button: an upper label text, and a command with
 * its parameter for the tertiary icon. None of them has a default, so each starts as null.
 */
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A dropdown button with an upper label and a tertiary icon executing TertiaryIconCommand.
/// </summary>
public class DropdownButton : ContentView
{
    public static readonly BindableProperty UpperLabelProperty = BindableProperty.Create(nameof(UpperLabel), typeof(string), typeof(DropdownButton));
    public static readonly BindableProperty TertiaryIconCommandProperty = BindableProperty.Create(nameof(TertiaryIconCommand), typeof(ICommand), typeof(DropdownButton));
    public static readonly BindableProperty TertiaryIconCommandParameterProperty = BindableProperty.Create(nameof(TertiaryIconCommandParameter), typeof(object), typeof(DropdownButton));

    public string UpperLabel
    {
        get => (string)GetValue(UpperLabelProperty);
        set => SetValue(UpperLabelProperty, value);
    }

    public ICommand TertiaryIconCommand
    {
        get => (ICommand)GetValue(TertiaryIconCommandProperty);
        set => SetValue(TertiaryIconCommandProperty, value);
    }

    public object TertiaryIconCommandParameter
    {
        // The parameter is typed object and returned without a cast, so any value can be passed
        // along with the command.
        get => GetValue(TertiaryIconCommandParameterProperty);
        set => SetValue(TertiaryIconCommandParameterProperty, value);
    }
}
