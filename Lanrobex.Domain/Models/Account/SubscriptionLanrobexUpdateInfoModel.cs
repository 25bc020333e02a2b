using System;

namespace Lanrobex.Domain.Models.Account;

/// <summary>
/// Model of the SubscriptionLanrobexUpdateInfo
/// </summary>
public class SubscriptionLanrobexUpdateInfoModel : BaseModel
{
    #region Constructors

    /// <summary>
    /// Parameterless constructor
    /// </summary>
    [Obsolete("Constructor for Automapper")]
    public SubscriptionLanrobexUpdateInfoModel() : base()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public SubscriptionLanrobexUpdateInfoModel(Guid id, Guid userId, DateTimeOffset lastUpdateDate) : base()
    {
        // Values are stored unchecked, so Guid.Empty or a default DateTimeOffset passes through.
        // The parameterless constructor carries an Obsolete attribute naming AutoMapper, so
        // calling it from code raises a compiler warning.
        Id = id;
        UserId = userId;
        LastUpdateDate = lastUpdateDate;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Id of the model in the database.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Id of the <see cref="User"/> linked to this SubscriptionLanrobex.
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// Last Date when the User of the current SubscriptionLanrobex has subscribed with the Subscription somewhere else than in Lanrobex.
    /// </summary>
    public DateTimeOffset LastUpdateDate { get; set; }

    #endregion Properties
}
