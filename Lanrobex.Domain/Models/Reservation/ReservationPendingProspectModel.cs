using System.Diagnostics;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// Someone (prospect) wants to take a trial <see cref="RegularAppointmentModel"/>.<br/>
/// This entity represent this <i>wanting</i> until reservation will be confirmed with an <see cref="ReservationModel"/>.
/// </summary>
[DebuggerDisplay("[ {" + nameof(FirstName) + "} {" + nameof(LastName) + "}, DogName: {" + nameof(DogName) + "}]")]
public class ReservationPendingProspectModel : BaseModel
{
    /// <summary>
    /// May be created using an empty constructor.
    /// </summary>
    [Obsolete("Constructor for mapping")]
    public ReservationPendingProspectModel()
    {

    }

    #region Attributes
    /// <summary>
    /// Constructor for application code. The parameterless one is marked Obsolete, so direct calls
    /// produce a warning. Values are stored as given, without checks.
    /// </summary>
    public ReservationPendingProspectModel(Guid id, Guid regularAppointmentId, CivilityEnum? civilityEnum, string firstName, string lastName, string email, string phone, string dogName, string token)
    {
        Id = id;
        RegularAppointmentId = regularAppointmentId;
        CivilityEnum = civilityEnum;
        FirstName = firstName;
        LastName = lastName;
        Email = email;
        Phone = phone;
        DogName = dogName;
        Token = token;
    }

    public Guid Id { get; private set; }
    /// <summary>
    /// The only property that can be set from outside after construction.
    /// </summary>
    public Guid RegularAppointmentId { get; set; }
    public CivilityEnum? CivilityEnum { get; private set; }
    /// <summary>
    /// These strings have no initializer, so the parameterless constructor leaves them null.
    /// </summary>
    public string FirstName { get; private set; }
    public string LastName { get; private set; }
    public string Email { get; private set; }
    public string Phone { get; private set; }
    public string DogName { get; private set; }
    /// <summary>
    /// When activating via email, must match 
    /// <see cref="ReservationPendingProspectModel.Id"/> 
    /// and <see cref="ReservationPendingProspectModel.RegularAppointmentId"/><br/>
    /// and the token obtained in <see cref="ReservationConfirmationProspectModel.Token"/>
    /// </summary>
    public string Token { get; private set; }
    #endregion
}
