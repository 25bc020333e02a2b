/*
 * Holds a membership's status by id; the database-code property converts to and from the enum, so
 * both always reflect the same value.
 */
namespace Lanrobex.App.Services.Membership;

using Lanrobex.Domain.Enum;
using Lanrobex.Application.Extensions;

public class MembershipStatus
{
    public string MembershipStatusDbCode
    {
        get => MembershipStatusEnum.GetDbCode();
        set => MembershipStatusEnum = value.ConvertFromDbCode<Lanrobex.Domain.Enum.MembershipStatusEnum>();
    }

	public Lanrobex.Domain.Enum.MembershipStatusEnum MembershipStatusEnum { get; set; }
	public Guid MembershipId { get; set; }
}
