/*
 * A two-way choice between only warning about something and preventing it outright.
 */
namespace Lanrobex.Domain.Enum;

public enum WarnOrPreventEnum
{
    Warn,
    Prevent
}
