namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered multi-line editor bound to a validatable text (its value and its errors).
/// </summary>
public class BorderedEditor : BorderedInputView
{
}
