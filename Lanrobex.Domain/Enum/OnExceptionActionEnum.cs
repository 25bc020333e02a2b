/*
 * Reaction choices after an exception: GoToLogin, CloseApp or Nothing.
 */
namespace Lanrobex.Domain.Enum;

public enum OnExceptionActionEnum
{
    GoToLogin,
    CloseApp,
    Nothing,
}
