/*
 * Outcomes of a login attempt; SUCCESS is the default value 0.
 */
namespace Lanrobex.Domain.Enum
{
    public enum LoginResultEnum
    {
        SUCCESS,
        FORBIDDEN,
        FAILED,
        ERROR
    }
}
