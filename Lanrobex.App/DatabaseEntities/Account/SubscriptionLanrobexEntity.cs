/*
 * Local database row for a user's subscription, holding its level, status and billing period dates
 * copied from a SubscriptionLanrobexDto. ConvertToEntity returns null for a null DTO and otherwise
 * copies every field, with the pending-sync flags cleared.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Account
{
    public class SubscriptionLanrobexEntity : BaseEntity       
    {
        public Guid UserId { get; set; }      
             
        //Some fields are here to reduce join operations and improve performance
        public SubscriptionLanrobexLevelEnum LevelEnum { get; set; }       
        public SubscriptionLanrobexStatusEnum StatusEnum { get; set; }        
       
        /// <summary>
        /// These dates are DateTime values, while the inherited CreationDate is a DateTimeOffset,
        /// so they carry no offset of their own.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime CurrentPeriodStart { get; set; }
        public DateTime CurrentPeriodEnd { get; set; }        
        public bool CancelAtPeriodEnd { get; set; }

        public static SubscriptionLanrobexEntity ConvertToEntity(SubscriptionLanrobexDto dto)
        {
            if (dto == null) return null;

            // Id comes from the DTO rather than being generated, so the local row shares the
            // subscription's key. CreationDate from the DTO overwrites the constructor's UTC
            // timestamp.
            return new SubscriptionLanrobexEntity
            {
                UserId = dto.UserId,
                LevelEnum = dto.LevelEnum,
                CancelAtPeriodEnd = dto.CancelAtPeriodEnd,
                CurrentPeriodEnd = dto.CurrentPeriodEnd,
                CurrentPeriodStart = dto.CurrentPeriodStart,
                StartDate = dto.StartDate,
                StatusEnum = dto.StatusEnum,
                Id = dto.Id,
                IsDeleted = dto.IsDeleted,
                IsEnabled = dto.IsEnabled,
                CreationDate = dto.CreationDate,
                HasPendingInsert = false,
                HasPendingUpdate = false
            };
        }

    }
}
