/*
 * Bundles the account's user, avatar image, organisation, role and active subscription, with flags
 * for another member holding an active subscription and for a Stripe customer existing.
 */
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Account
{
    public class AccountDto
    {
        public UserDto User { get; set; }
        public OrganisationImageDto UserAvatar { get; set; }
        public OrganisationDto Organisation { get; set; }
        public RoleEnum Role { get; set; }
        public SubscriptionLanrobexDto SubscriptionInAction { get; set; }
        public bool SomeoneElseInOrganisationHasSubscriptionInAction { get; set; }
        public bool IsStripeCustomerCreated { get; set; }

        public AccountDto() { }
    }
}
