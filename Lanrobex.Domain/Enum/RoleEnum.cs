/*
 * Role names as constants, reused as database codes so the same strings serve attributes and other
 * code; Administrator is stored as "Admin".
 */
namespace Lanrobex.Domain.Enum;

public static class RoleConstants
{
    public const string RoleAdmin = "Admin";
    public const string RoleTrainer = "Trainer";
    public const string RoleClient = "Client";
}

public enum RoleEnum
{
    [DbCode(RoleConstants.RoleTrainer)]
    Trainer,

    [DbCode(RoleConstants.RoleAdmin)]
    Administrator,

    [DbCode(RoleConstants.RoleClient)]
    Client
}
