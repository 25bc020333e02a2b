/*
 * Keeps a named payment mode of an organisation, with optional instructions, an optional remark
 * and a default flag. It converts the mode to and from PaymentModeDto.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class PaymentModeEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// PaymentInstructions and Remark are both optional text and are copied unchanged, null
        /// included.
        /// </summary>
        public string? PaymentInstructions { get; set; }
        public string? Remark { get; set; }
        /// <summary>
        /// IsDefault is stored per row; this class does not keep it unique within an organisation.
        /// </summary>
        public bool IsDefault { get; set; }


        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise every field is copied, and the pending insert and
        /// update flags are cleared.
        /// </summary>
        public static PaymentModeEntity ConvertToEntity(Application.Responses.OrganisationData.PaymentModeDto? dto) => dto == null ? null : new PaymentModeEntity()
        {
            OrganisationId = dto.OrganisationId,
            Name = dto.Name,
            IsDefault = dto.IsDefault,
            PaymentInstructions = dto.PaymentInstructions,
            Remark = dto.Remark,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The same fields are copied back; the pending flags are not part of the DTO.
        /// </summary>
        public static Application.Responses.OrganisationData.PaymentModeDto? ConvertToDto(PaymentModeEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.PaymentModeDto()
        {
            Name = entity.Name,
            OrganisationId = entity.OrganisationId,
            IsDefault = entity.IsDefault,
            PaymentInstructions = entity.PaymentInstructions,
            Remark = entity.Remark,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
