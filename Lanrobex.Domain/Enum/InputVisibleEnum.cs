/*
 * Input display modes: single line, multiline, or not visible.
 */
namespace Lanrobex.Domain.Enum;

public enum InputVisibleEnum
{
    VisibleSingleLine,

    VisibleMultiline,

    NotVisible
}
