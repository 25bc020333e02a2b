using System;

namespace Lanrobex.Domain.Models.Account;

/// <summary>
/// Model for <see cref="User"/>
/// </summary>
public class UserModel : BaseModel
{
    #region Constructors

    /// <summary>
    /// Parameterless constructor
    /// </summary>
    public UserModel() : base()
    {
    }

    /// <summary>
    /// Constructor where all parameters are set.
    /// </summary>
    public UserModel(Guid id, string userName, string email, bool emailConfirmed, Guid organisationId, Guid? organisationImageIdAvatar) : base()
    {
        Id = id;
        UserName = userName;
        Email = email;
        EmailConfirmed = emailConfirmed;
        // The organisation id is a non-nullable Guid, so every user model carries one. Only the
        // avatar image id may be null.
        OrganisationId = organisationId;
        OrganisationImageIdAvatar = organisationImageIdAvatar;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Id of the <see cref="User"/> model.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// userName of the <see cref="User"/> model.
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// Email of the <see cref="User"/> model.
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// Email of the <see cref="User"/> model is confirmed?
    /// </summary>
    public bool EmailConfirmed { get; set; }

    /// <summary>
    /// Id of the Organisation of the <see cref="User"/> model.
    /// </summary>
    public Guid OrganisationId { get; set; }

    /// <summary>
    /// Id of the avatar of the Organisation of the user.
    /// </summary>
    public Guid? OrganisationImageIdAvatar { get; set; }

    #endregion Properties
}
