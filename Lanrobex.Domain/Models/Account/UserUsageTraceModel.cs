#region Usings Statements

using System;

#endregion Usings Statements

namespace Lanrobex.Domain.Models.Account;

/// <summary>
/// Unlike most account models here, it has no BaseModel parent.
/// </summary>
public class UserUsageTraceModel
{
    #region Constructors

    public UserUsageTraceModel() { }

    /// <summary>
    /// Constructor
    /// </summary>
    public UserUsageTraceModel(Guid id, Guid userId, DateTimeOffset? lastUseOfWebPortal, DateTimeOffset? lastUseOfMobileApp)
    {
        Id = id;
        UserId = userId;
        // Both timestamps are nullable, so a user who never used one channel keeps null there.
        LastUseOfWebPortal = lastUseOfWebPortal;
        LastUseOfMobileApp = lastUseOfMobileApp;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// DB Identifier of the <see cref="UserUsageTrace"/> model.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Identifier of the <see cref="User"/> linked to this UserUsageTrace.
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// Last date when the User used the Web portal.
    /// </summary>
    public DateTimeOffset? LastUseOfWebPortal { get; set; }

    /// <summary>
    /// Last date when the User used the Mobile application.
    /// </summary>
    public DateTimeOffset? LastUseOfMobileApp { get; set; }

    #endregion Properties
}
