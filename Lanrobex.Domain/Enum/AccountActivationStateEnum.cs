/*
 * Derives an account's activation state from two flags: an activated account wins, otherwise a
 * prospect gives CannotActivate, else NotActivated; both flags true gives Activated.
 */
namespace Lanrobex.Domain.Enum;

public enum AccountActivationStateEnum
{
    NotActivated,
    Activated,
    CannotActivate
}

public static class AccountActivationStateHelper
{
    public static AccountActivationStateEnum GetAccountActivationStateEnum(bool isAccountActivated, bool isProspect)
    {
        if (isAccountActivated)
        {
            return AccountActivationStateEnum.Activated;
        }
        else if (isProspect)
        {
            return AccountActivationStateEnum.CannotActivate;
        }
        else
        {
            return AccountActivationStateEnum.NotActivated;
        }
    }
}
