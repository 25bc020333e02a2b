/*
 * Local database row for an account, flattening the user fields, organisation Id, role and
 * subscription flags of an AccountDto into columns. ConvertToEntity builds it and returns null for
 * a null DTO.
 */
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Account
{
    /// <summary>
    /// Derives from Entity rather than BaseEntity, so it carries only the Id key and no enabled,
    /// deleted, creation date or pending-sync columns.
    /// </summary>
    public class AccountEntity : Base.Entity       
    {
        //User
        public Guid UserId { get; set; }
        public string UserUserName { get; set; }
        public string UserEmail { get; set; }
        public bool UserIsEnabled { get; set; }
        public Guid? UserOrganisationImageIdAvatar { get; set; }   
        
        //Organisation
        public Guid OrganisationId { get; set; }    
        
        //Links
        public RoleEnum Role { get; set; }
        public bool SomeoneElseInOrganisationHasSubscriptionInAction { get; set; }
        public bool IsStripeCustomerCreated { get; set; }
        
        public static AccountEntity ConvertToEntity(AccountDto? dto)
        {
            if (dto == null) return null;

            // The primary key is the user's Id, so there is one row per user. dto.User and
            // dto.Organisation must be non-null, or accessing their members throws.
            return new AccountEntity
            {
                Id = dto.User.Id,         

                OrganisationId = dto.Organisation.Id,
                Role = dto.Role,
                UserOrganisationImageIdAvatar = dto.User.OrganisationImageIdAvatar,
                UserEmail = dto.User.Email,
                UserId = dto.User.Id,
                UserIsEnabled = dto.User.IsEnabled,
                UserUserName = dto.User.UserName,
                SomeoneElseInOrganisationHasSubscriptionInAction = dto.SomeoneElseInOrganisationHasSubscriptionInAction,
                IsStripeCustomerCreated = dto.IsStripeCustomerCreated
            };
        }

    }
}
