/*
 * Holds one membership of a client and converts it to and from MembershipDto. It has an optional
 * initial duration id, an initial offer name, a display name, a required start date and an
 * optional end date. ConvertToEntity copies these six fields plus the inherited Id, IsDeleted,
 * IsEnabled and CreationDate, and sets both pending flags to false. ConvertToDto copies the same
 * fields back without the flags. Null input gives null output in both directions.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.App.DatabaseEntities.Client;

public class MembershipEntity : BaseEntity
{
    public Guid ClientId { get; set; }
    public Guid? InitialDurationId { get; set; }
    public string? InitialOfferName { get; set; }
    public string? Name { get; set; }
    /// <summary>
    /// StartDate is a plain DateTime while EndDate is nullable, so a membership may have no end
    /// date but always has a start date.
    /// </summary>
    public DateTime StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    public static MembershipEntity? ConvertToEntity(MembershipDto? dto)
    {
        if(dto == null) return null;
        return new MembershipEntity
        {
            ClientId = dto.ClientId,
            InitialDurationId = dto.InitialDurationId,
            InitialOfferName = dto.InitialOfferName,
            Name = dto.Name,
            StartDate = dto.StartDate,
            EndDate = dto.EndDate,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };
    }

    public static MembershipDto? ConvertToDto(MembershipEntity? entity)
    {
        if(entity == null) return null;
        return new MembershipDto
        {
            ClientId = entity.ClientId,
            EndDate = entity.EndDate,
            InitialDurationId = entity.InitialDurationId,
            InitialOfferName = entity.InitialOfferName,
            Name = entity.Name,
            StartDate = entity.StartDate,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };
    }
}
