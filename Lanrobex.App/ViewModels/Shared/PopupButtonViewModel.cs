using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// A button of the multiple buttons popup: its text, the value returned when it is clicked, and its style.
/// </summary>
public class PopupButtonViewModel : ViewModelBase
{
    /// <summary>
    /// Value defaults to null, so a button given only its text yields null when clicked.
    /// </summary>
    public PopupButtonViewModel(string text, object value = null, ButtonStyleEnum buttonStyle = ButtonStyleEnum.Normal)
    {
        Text = text;
        Value = value;
        ButtonStyle = buttonStyle;
    }

    public string Text { get; }

    public object Value { get; }

    public ButtonStyleEnum ButtonStyle { get; }
}
