/*
 * Local database row for a user, copied field by field from a UserDto. The DTO's Id and
 * CreationDate are kept and both pending-sync flags are cleared; a null DTO gives null.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Account;


namespace Lanrobex.App.DatabaseEntities.Account
{    
    public class UserEntity : BaseEntity
    {
        public string UserName { get; set; }
        public string Email { get; set; }     
        public bool EmailConfirmed { get; set; }
        public Guid OrganisationId { get; set; }
        public Guid? OrganisationImageIdAvatar { get; set; }

        public static UserEntity ConvertToEntity(UserDto dto)
        {
            if (dto == null) return null;

            return new UserEntity
            {
                Email = dto.Email,
                EmailConfirmed = dto.EmailConfirmed,
                OrganisationId = dto.OrganisationId,
                OrganisationImageIdAvatar = dto.OrganisationImageIdAvatar,              
                UserName = dto.UserName,
                Id = dto.Id,
                IsDeleted = dto.IsDeleted,
                IsEnabled = dto.IsEnabled,
                CreationDate = dto.CreationDate,
                HasPendingInsert = false,
                HasPendingUpdate = false
            };
        }

        /// <summary>
        /// Activation depends only on whether the email address has been confirmed, so no other
        /// user field affects the result.
        /// </summary>
        public bool IsAccountActivated()
        {
            return this.EmailConfirmed;
        }
    }
}
