using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Import.Types;

/// <summary>
/// A client read in the file (for the warnings about new clients).
/// </summary>
public class ImportClientInfo
{
    public ImportClientInfo(string rowName, string firstName, string lastName)
    {
        RowName = rowName;
        FirstName = firstName;
        LastName = lastName;
    }

    public string RowName { get; }
    public string FirstName { get; }
    public string LastName { get; }
}

/// <summary>
/// A membership read in the file.
/// </summary>
public class ImportMembershipInfo
{
    /// <summary>
    /// IsNewMembership decides whether PrepareImportResult creates the membership or updates it.
    /// </summary>
    public ImportMembershipInfo(bool isNewMembership, bool usesDefaultActivities, string rowName, string membershipName)
    {
        IsNewMembership = isNewMembership;
        UsesDefaultActivities = usesDefaultActivities;
        RowName = rowName;
        MembershipName = membershipName;
    }

    public bool IsNewMembership { get; }
    public bool UsesDefaultActivities { get; }
    public string RowName { get; }
    public string MembershipName { get; }
}

/// <summary>
/// A membership activity read in the file, and when it may be written.
/// </summary>
public class ImportMembershipActivityInfo
{
    /// <summary>
    /// For a new membership of a new client, PrepareImportResult only accepts the condition Always
    /// and throws otherwise.
    /// </summary>
    public ImportMembershipActivityInfo(ImportMembershipActivityConditionEnum importCondition, string rowName)
    {
        ImportCondition = importCondition;
        RowName = rowName;
    }

    public ImportMembershipActivityConditionEnum ImportCondition { get; }
    public string RowName { get; }
}

/// <summary>
/// The activities of a membership cell ("activity=unit count; ..."), matched with the organisation's activities.
/// </summary>
public class ImportMembershipActivities
{
    /// <summary>
    /// The list starts empty and has no setter, so callers add to this list instead of replacing
    /// it.
    /// </summary>
    public List<ImportMembershipActivity> Activities { get; } = new List<ImportMembershipActivity>();
}

public class ImportMembershipActivity
{
    public ImportMembershipActivity(Guid activityId, int? unitCount)
    {
        ActivityId = activityId;
        UnitCount = unitCount;
    }

    public Guid ActivityId { get; }

    // null: unlimited
    public int? UnitCount { get; }
}

/// <summary>
/// Family of the warning about new clients without dog.
/// </summary>
public class FamilyNoDog
{
    /// <summary>
    /// Count is the only data; one instance stands for one warning family.
    /// </summary>
    public FamilyNoDog(int count) => Count = count;

    public int Count { get; }
}

/// <summary>
/// Family of the warning about new clients without membership.
/// </summary>
public class FamilyNoMembership
{
    public FamilyNoMembership(int count) => Count = count;

    public int Count { get; }
}
