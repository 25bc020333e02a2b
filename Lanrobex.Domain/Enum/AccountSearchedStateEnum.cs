/*
 * Three outcomes of an account lookup: present but not activated, present and activated, or
 * absent.
 */
namespace Lanrobex.Domain.Enum;

public enum AccountSearchedStateEnum
{
    ExistsButNotActivated,
    ExistsAndActivated,
    DoesNotExist
}
