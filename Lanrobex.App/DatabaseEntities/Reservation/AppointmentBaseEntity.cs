/*
 * Holds the members shared by regular and recurring appointments: organisation, schedule,
 * per-audience reservation rules, prices and location. Derived entities set their own members,
 * then call FillAppointmentBaseEntity with a DTO to load the shared ones, and they call
 * FillAppointmentBaseDto to write the shared ones back into a DTO. A protected overload copies
 * from another entity, so a derived type can be built from any appointment base. Loading from a
 * DTO clears the pending flags, copying from an entity keeps them, and the flags are never written
 * to a DTO.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

/// <summary>
/// Abstract, so it is only instantiated through derived types such as RegularAppointmentEntity and
/// RecurringAppointmentEntity.
/// </summary>
public abstract class AppointmentBaseEntity : BaseEntity
{
    public Guid OrganisationId { get; set; }
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    /// <summary>
    /// Length in minutes counted from StartDate; for example, 90 with a start at 10:00 ends at
    /// 11:30. The end time is neither stored nor computed in this class.
    /// </summary>
    public int DurationInMinutes { get; set; }
    public bool IsDogRequired { get; set; }
    public string ScheduleColorHex { get; set; }

    /// <summary>
    /// One flag per audience: active clients, inactive clients and prospects. Each audience also
    /// has its own max count and message, and the last two also have a price.
    /// </summary>
    public bool IsReservableByActiveClients { get; set; }
    public bool IsReservableByInactiveClients { get; set; }
    public bool IsReservableByProspects { get; set; }

    /// <summary>
    /// Capacities per audience, copied in both directions without any bounds check.
    /// </summary>
    public int MaxActiveClientCount { get; set; }
    public int MaxInactiveClientCount { get; set; }
    public int MaxProspectCount { get; set; }

    public string MessageForActiveClients { get; set; }
    public string MessageForInactiveClients { get; set; }
    public string MessageForProspects { get; set; }

    /// <summary>
    /// Nullable hour offsets; every fill method copies a null through unchanged.
    /// </summary>
    public int? HourCountBeforeOpeningReservations { get; set; }
    public int? HourCountBeforeClosingReservations { get; set; }
    public int? HourCountBeforePreventingCancelations { get; set; }

    /// <summary>
    /// Price visibility and amounts exist only for inactive clients and prospects; active clients
    /// have neither here.
    /// </summary>
    public bool IsPriceShownToInactiveClients { get; set; }
    public bool IsPriceShownToProspects { get; set; }
    public decimal? PriceForInactiveClients { get; set; }
    public decimal? PriceForProspects { get; set; }

    public Guid? LocationId { get; set; }
    public Guid? OrganisationImageId { get; set; }

    public bool IsIndividual { get; set; }
    public bool IsOutOfQuotaReservationCountPerPerson { get; set; }

        
    /// <summary>
    /// Fill entity with DTO values.
    /// </summary>
    /// <param name="dto">The DTO.</param>
    public void FillAppointmentBaseEntity(AppointmentBaseDto dto)
    {
        // With a null DTO the method returns early and leaves every member as it was, so values
        // the caller set earlier survive.
        if (dto == null)
        {
            return;
        }

        this.Id = dto.Id;
        this.IsDeleted = dto.IsDeleted;
        this.IsEnabled = dto.IsEnabled;
        this.CreationDate = dto.CreationDate;

        // The pending flags are forced to false rather than taken from the DTO, so a loaded entity
        // starts with no pending insert or update.
        this.HasPendingInsert = false;
        this.HasPendingUpdate = false;

        // None of these assignments reads a member of this entity, so their order does not matter.
        // Members a derived class set before the call are left untouched.
        this.OrganisationId = dto.OrganisationId;
        this.Name = dto.Name;
        this.StartDate = dto.StartDate;
        this.DurationInMinutes = dto.DurationInMinutes;
        this.IsDogRequired = dto.IsDogRequired;
        this.ScheduleColorHex = dto.ScheduleColorHex;

        this.IsReservableByActiveClients = dto.IsReservableByActiveClients;
        this.IsReservableByInactiveClients = dto.IsReservableByInactiveClients;
        this.IsReservableByProspects = dto.IsReservableByProspects;

        this.MaxActiveClientCount = dto.MaxActiveClientCount;
        this.MaxInactiveClientCount = dto.MaxInactiveClientCount;
        this.MaxProspectCount = dto.MaxProspectCount;

        this.MessageForActiveClients = dto.MessageForActiveClients;
        this.MessageForInactiveClients = dto.MessageForInactiveClients;
        this.MessageForProspects = dto.MessageForProspects;

        this.HourCountBeforeOpeningReservations = dto.HourCountBeforeOpeningReservations;
        this.HourCountBeforeClosingReservations = dto.HourCountBeforeClosingReservations;
        this.HourCountBeforePreventingCancelations = dto.HourCountBeforePreventingCancelations;

        this.IsPriceShownToInactiveClients = dto.IsPriceShownToInactiveClients;
        this.IsPriceShownToProspects = dto.IsPriceShownToProspects;
        this.PriceForInactiveClients = dto.PriceForInactiveClients;
        this.PriceForProspects = dto.PriceForProspects;

        this.LocationId = dto.LocationId;
        this.OrganisationImageId = dto.OrganisationImageId;

        this.IsIndividual = dto.IsIndividual;
        this.IsOutOfQuotaReservationCountPerPerson = dto.IsOutOfQuotaReservationCountPerPerson;
    }
    
    /// <summary>
    /// Fill entity with entity values.
    /// </summary>
    /// <param name="entity">The entity.</param>
    protected void FillAppointmentBaseEntity(AppointmentBaseEntity entity)
    {
        // A null source returns early and leaves this entity unchanged, so
        // RegularAppointmentEntity's copy constructor then yields an entity with default members.
        if (entity == null)
        {
            return;
        }

        this.Id = entity.Id;
        this.IsDeleted = entity.IsDeleted;
        this.IsEnabled = entity.IsEnabled;
        this.CreationDate = entity.CreationDate;
        // Unlike the DTO overload, this copies the pending insert and update flags from the
        // source, so a copy keeps its source's pending state.
        this.HasPendingInsert = entity.HasPendingInsert;
        this.HasPendingUpdate = entity.HasPendingUpdate;
        // Every member is a value type or a string, so this member-by-member copy leaves no
        // mutable object shared between source and copy.
        this.OrganisationId = entity.OrganisationId;
        this.Name = entity.Name;
        this.StartDate = entity.StartDate;
        this.DurationInMinutes = entity.DurationInMinutes;
        this.IsDogRequired = entity.IsDogRequired;
        this.ScheduleColorHex = entity.ScheduleColorHex;
        this.IsReservableByActiveClients = entity.IsReservableByActiveClients;
        this.IsReservableByInactiveClients = entity.IsReservableByInactiveClients;
        this.IsReservableByProspects = entity.IsReservableByProspects;
        this.MaxActiveClientCount = entity.MaxActiveClientCount;
        this.MaxInactiveClientCount = entity.MaxInactiveClientCount;
        this.MaxProspectCount = entity.MaxProspectCount;
        this.MessageForActiveClients = entity.MessageForActiveClients;
        this.MessageForInactiveClients = entity.MessageForInactiveClients;
        this.MessageForProspects = entity.MessageForProspects;
        this.HourCountBeforeOpeningReservations = entity.HourCountBeforeOpeningReservations;
        this.HourCountBeforeClosingReservations = entity.HourCountBeforeClosingReservations;
        this.HourCountBeforePreventingCancelations = entity.HourCountBeforePreventingCancelations;
        this.IsPriceShownToInactiveClients = entity.IsPriceShownToInactiveClients;
        this.IsPriceShownToProspects = entity.IsPriceShownToProspects;
        this.PriceForInactiveClients = entity.PriceForInactiveClients;
        this.PriceForProspects = entity.PriceForProspects;
        this.LocationId = entity.LocationId;
        this.OrganisationImageId = entity.OrganisationImageId;
        this.IsIndividual = entity.IsIndividual;
        this.IsOutOfQuotaReservationCountPerPerson = entity.IsOutOfQuotaReservationCountPerPerson;
    }

    /// <summary>
    /// Fill DTO with entity values.
    /// </summary>
    /// <param name="dto">The DTO.</param>
    public void FillAppointmentBaseDto(AppointmentBaseDto dto)
    {
        // There is no null check, so a null dto throws NullReferenceException on this first
        // assignment. Both ConvertToDto methods pass a DTO they have just created.
        dto.StartDate = this.StartDate;
        dto.DurationInMinutes = this.DurationInMinutes;
        dto.HourCountBeforeClosingReservations = this.HourCountBeforeClosingReservations;
        dto.HourCountBeforeOpeningReservations = this.HourCountBeforeOpeningReservations;
        dto.HourCountBeforePreventingCancelations = this.HourCountBeforePreventingCancelations;
        dto.IsReservableByActiveClients = this.IsReservableByActiveClients;
        dto.IsReservableByInactiveClients = this.IsReservableByInactiveClients;
        dto.IsReservableByProspects = this.IsReservableByProspects;
        dto.LocationId = this.LocationId;
        dto.MaxActiveClientCount = this.MaxActiveClientCount;
        dto.MaxInactiveClientCount = this.MaxInactiveClientCount;
        dto.MaxProspectCount = this.MaxProspectCount;
        dto.MessageForActiveClients = this.MessageForActiveClients;
        dto.MessageForInactiveClients = this.MessageForInactiveClients;
        dto.MessageForProspects = this.MessageForProspects;
        dto.Name = this.Name;
        dto.OrganisationId = this.OrganisationId;
        dto.ScheduleColorHex = this.ScheduleColorHex;
        dto.IsDogRequired = this.IsDogRequired;
        dto.IsPriceShownToInactiveClients = this.IsPriceShownToInactiveClients;
        dto.IsPriceShownToProspects = this.IsPriceShownToProspects;
        dto.PriceForInactiveClients = this.PriceForInactiveClients;
        dto.PriceForProspects = this.PriceForProspects;
        dto.OrganisationImageId = this.OrganisationImageId;
        dto.IsIndividual = this.IsIndividual;
        dto.IsOutOfQuotaReservationCountPerPerson = this.IsOutOfQuotaReservationCountPerPerson;
            
        // Identity and audit members are written last. HasPendingInsert and HasPendingUpdate are
        // not written at all, so that state stays on the entity side.
        dto.Id = this.Id;
        dto.IsDeleted = this.IsDeleted;
        dto.IsEnabled = this.IsEnabled;
        dto.CreationDate = this.CreationDate;
    }
}
