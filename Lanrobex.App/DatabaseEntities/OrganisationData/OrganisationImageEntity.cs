/*
 * Stores an organisation's image as Base64 text with its content type, two optional descriptions
 * and an AllowUpdate flag. It converts the image to and from OrganisationImageDto.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class OrganisationImageEntity : BaseEntity
    {
        public Guid OrganisationId { get; set; }
        public string? DescriptionEn { get; set; }
        public string? DescriptionFr { get; set; }
        /// <summary>
        /// The content type is kept beside ImageBase64 because nothing in this class derives it
        /// from the encoded text. Both are copied together in each conversion.
        /// </summary>
        public ImageContentTypeEnum ImageContentTypeEnum { get; set; }
        /// <summary>
        /// ImageBase64 is assigned as the same string in both directions; no decoding, re-encoding
        /// or validation happens here.
        /// </summary>
        public string ImageBase64 { get; set; }
        /// <summary>
        /// AllowUpdate is only stored and copied; nothing in this class checks it before a change.
        /// </summary>
        public bool AllowUpdate { get; set; }

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise all six image fields and the base fields are copied,
        /// and both pending flags start false.
        /// </summary>
        public static OrganisationImageEntity ConvertToEntity(Application.Responses.OrganisationData.OrganisationImageDto? dto) => dto == null ? null : new OrganisationImageEntity()
        {
            OrganisationId = dto.OrganisationId,
            DescriptionEn = dto.DescriptionEn,
            DescriptionFr = dto.DescriptionFr,
            ImageContentTypeEnum = dto.ImageContentTypeEnum,
            ImageBase64 = dto.ImageBase64,
            AllowUpdate = dto.AllowUpdate,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// DescriptionEn and DescriptionFr are copied as they are, null included. The pending flags
        /// do not go into the DTO.
        /// </summary>
        public static Application.Responses.OrganisationData.OrganisationImageDto? ConvertToDto(OrganisationImageEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.OrganisationImageDto()
        {
            DescriptionEn = entity.DescriptionEn,
            DescriptionFr = entity.DescriptionFr,
            ImageBase64 = entity.ImageBase64,
            ImageContentTypeEnum = entity.ImageContentTypeEnum,
            AllowUpdate = entity.AllowUpdate,
            OrganisationId = entity.OrganisationId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };
        #endregion
    }
}
