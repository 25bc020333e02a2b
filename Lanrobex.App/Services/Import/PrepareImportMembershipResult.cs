/*
 * Holds the outcome of preparing one membership: its entity, its import info, each activity paired
 * with that activity's own import info, and any memberships set aside.
 * PrepareImportResult.AddMembershipResults branches on Infos.IsNewMembership and, for new clients,
 * checks each activity's ImportCondition.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Import.Types;

namespace Lanrobex.App.Services.Import;

public class PrepareImportMembershipResult
{
    public PrepareImportMembershipResult(bool success, ErrorWarning warning, MembershipEntity membership,
        ImportMembershipInfo infos,
        List<(MembershipActivityEntity, ImportMembershipActivityInfo)> membershipActivities,
        IEnumerable<MembershipEntity> ignoredMemberships = null)
    {
        Success = success;
        Warning = warning;
        Membership = membership;
        MembershipActivities = membershipActivities;
        Infos = infos;
        // Defaults to empty because AddMembershipResults runs SelectMany over it.
        IgnoredMemberships = ignoredMemberships ?? new List<MembershipEntity>();
    }

    public bool Success { get; }
    public ErrorWarning Warning { get; set; }
    public MembershipEntity Membership { get; set; }
    public List<(MembershipActivityEntity, ImportMembershipActivityInfo)> MembershipActivities { get; set; }
    public ImportMembershipInfo Infos { get; set; }
    public IEnumerable<MembershipEntity> IgnoredMemberships { get; }
}
