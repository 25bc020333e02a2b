using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Domain.Models.Account;

public class UserProviderModel : BaseModel
{
    #region Constructors

    /// <summary>
    /// Leaves every property at its default. The private setters mean only this class can change
    /// them afterwards.
    /// </summary>
    public UserProviderModel() : base() { }

    /// <summary>
    /// Constructor
    /// </summary>
    public UserProviderModel(Guid id, Guid userId, string externalUserId, ProviderEnum providerEnum) : base()
    {
        Id = id;
        UserId = userId;
        // A string, unlike the Guid ids, so an external id does not have to be a Guid.
        ExternalUserId = externalUserId;
        ProviderEnum = providerEnum;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// DB Identifier of the <see cref="UserProvider"/> model.
    /// </summary>
    public Guid Id { get; private set; }

    /// <summary>
    /// Identifier of the <see cref="User"/> linked to this UserProvider.
    /// </summary>
    public Guid UserId { get; private set; }

    /// <summary>
    /// Identifier of a linked Provider for the <see cref="User"/>.
    /// </summary>
    public string ExternalUserId { get; private set; }

    /// <summary>
    /// Provider of the linked account of the <see cref="User"/>.
    /// </summary>
    public ProviderEnum ProviderEnum { get; private set; }

    #endregion Properties
}
