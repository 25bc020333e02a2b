/*
 * Records one membership–activity pair with an initial and a remaining unit count, and converts it
 * to and from MembershipActivityDto. ConvertToEntity copies the four own fields and the inherited
 * Id, IsDeleted, IsEnabled and CreationDate, and clears both pending flags. ConvertToDto copies
 * the same fields back without the flags. Both return null for null input.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.App.DatabaseEntities.Client;

public class MembershipActivityEntity : BaseEntity
{
    public Guid MembershipId { get; set; }
    public Guid ActivityId { get; set; }
    /// <summary>
    /// Both counts are nullable, so a missing count stays null through either conversion instead of
    /// becoming zero.
    /// </summary>
    public int? RemainingUnitCount { get; set; }
    public int? InitialUnitCount { get; set; }

    public static MembershipActivityEntity? ConvertToEntity(MembershipActivityDto? dto)
    {
        if(dto == null) return null;
        return new MembershipActivityEntity
        {
            MembershipId = dto.MembershipId,
            ActivityId = dto.ActivityId,
            RemainingUnitCount = dto.RemainingUnitCount,
            InitialUnitCount = dto.InitialUnitCount,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };
    }

    public static MembershipActivityDto? ConvertToDto(MembershipActivityEntity? entity)
    {
        if(entity == null) return null;
        return new MembershipActivityDto
        {
            ActivityId = entity.ActivityId,
            InitialUnitCount = entity.InitialUnitCount,
            MembershipId = entity.MembershipId,
            RemainingUnitCount = entity.RemainingUnitCount,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };
    }
}
