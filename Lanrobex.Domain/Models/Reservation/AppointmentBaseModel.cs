/*
 * Abstract appointment definition inherited by the recurring and regular appointment models. It
 * holds the schedule, the settings for each client type (reservable, capacity, message, price) and
 * the hour-count booking settings. The protected constructor assigns each property declared here
 * one to one; the parameterless one leaves them at defaults. CopyFieldsButDatesAndIdsFrom pushes
 * settings from another appointment through PropertyHelper and ORs the reported results. The Get
 * methods use ClientTypeEnum to pick the active-client, inactive-client or prospect variant of a
 * setting.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Helpers;

namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// Deriving from BaseModel adds the enabled, deleted, row-version and audit fields, none of which
/// CopyFieldsButDatesAndIdsFrom copies.
/// </summary>
public abstract class AppointmentBaseModel : BaseModel
{
    /// <summary>
    /// Leaves every property at its default: false, zero or null. The non-nullable strings stay
    /// null until set. BaseModel's constructor still marks the instance enabled and not deleted.
    /// </summary>
    public AppointmentBaseModel()
    {
    }

    /// <summary>
    /// Stores each argument in the property of the same name without any validation. Derived
    /// constructors forward their shared arguments here, and BaseModel's constructor runs before
    /// this body.
    /// </summary>
    protected AppointmentBaseModel(Guid id,
        Guid organisationId,
        string name,
        DateTime startDate,
        int durationInMinutes,
        bool isDogRequired,
        string scheduleColorHex,
        bool isReservableByActiveClients,
        bool isReservableByInactiveClients,
        bool isReservableByProspects,
        int maxActiveClientCount,
        int maxInactiveClientCount,
        int maxProspectCount,
        string messageForActiveClients,
        string messageForInactiveClients,
        string messageForProspects,
        int? hourCountBeforeOpeningReservations,
        int? hourCountBeforeClosingReservations,
        int? hourCountBeforePreventingCancelations,
        bool isPriceShownToInactiveClients,
        bool isPriceShownToProspects,
        decimal? priceForInactiveClients,
        decimal? priceForProspects,
        Guid? locationId,
        Guid? organisationImageId,
        bool isIndividual,
        bool isOutOfQuotaReservationCountPerPerson)
    {
        // Id and OrganisationId are set here but are not among the fields that
        // CopyFieldsButDatesAndIdsFrom copies, so they keep the values given at construction.
        Id = id;
        OrganisationId = organisationId;
        Name = name;
        // StartDate and DurationInMinutes are also left out of the copy, so an appointment keeps
        // its own timing when settings are copied into it.
        StartDate = startDate;
        DurationInMinutes = durationInMinutes;
        IsDogRequired = isDogRequired;
        ScheduleColorHex = scheduleColorHex;
        IsReservableByActiveClients = isReservableByActiveClients;
        IsReservableByInactiveClients = isReservableByInactiveClients;
        IsReservableByProspects = isReservableByProspects;
        MaxActiveClientCount = maxActiveClientCount;
        MaxInactiveClientCount = maxInactiveClientCount;
        MaxProspectCount = maxProspectCount;
        MessageForActiveClients = messageForActiveClients;
        MessageForInactiveClients = messageForInactiveClients;
        MessageForProspects = messageForProspects;
        HourCountBeforeOpeningReservations = hourCountBeforeOpeningReservations;
        HourCountBeforeClosingReservations = hourCountBeforeClosingReservations;
        HourCountBeforePreventingCancelations = hourCountBeforePreventingCancelations;
        IsPriceShownToInactiveClients = isPriceShownToInactiveClients;
        IsPriceShownToProspects = isPriceShownToProspects;
        PriceForInactiveClients = priceForInactiveClients;
        PriceForProspects = priceForProspects;
        LocationId = locationId;
        OrganisationImageId = organisationImageId;
        IsIndividual = isIndividual;
        IsOutOfQuotaReservationCountPerPerson = isOutOfQuotaReservationCountPerPerson;
    }

    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    public string Name { get; set; } = default!;
    /// <summary>
    /// This is a plain DateTime, unlike the DateTimeOffset dates in BaseModel, so it carries no
    /// offset.
    /// </summary>
    public DateTime StartDate { get; set; }
    public int DurationInMinutes { get; set; }
    public bool IsDogRequired { get; set; }

    public string ScheduleColorHex { get; set; } = default!;

    /// <summary>
    /// Each client type has its own reservable flag, max count and message. GetIsReservable,
    /// GetMaxCount and GetMessage select one value from each of these triples.
    /// </summary>
    public bool IsReservableByActiveClients { get; set; }
    public bool IsReservableByInactiveClients { get; set; }
    public bool IsReservableByProspects { get; set; }

    /// <summary>
    /// These are plain ints with no range check. GetMaxCount returns the one for the given client
    /// type and throws NotImplementedException for any other enum value.
    /// </summary>
    public int MaxActiveClientCount { get; set; }
    public int MaxInactiveClientCount { get; set; }
    public int MaxProspectCount { get; set; }

    public string MessageForActiveClients { get; set; } = default!;
    public string MessageForInactiveClients { get; set; } = default!;
    public string MessageForProspects { get; set; } = default!;

    /// <summary>
    /// Being nullable, these can hold "no value" as distinct from zero hours, and a null is carried
    /// through construction and copying unchanged.
    /// </summary>
    public int? HourCountBeforeOpeningReservations { get; set; }
    public int? HourCountBeforeClosingReservations { get; set; }
    public int? HourCountBeforePreventingCancelations { get; set; }

    /// <summary>
    /// There are no price fields for active clients. For that type, GetIsPriceShown returns a fixed
    /// false and GetPrice returns a fixed null instead of reading these properties.
    /// </summary>
    public bool IsPriceShownToInactiveClients { get; set; }
    public bool IsPriceShownToProspects { get; set; }

    public decimal? PriceForInactiveClients { get; set; }
    public decimal? PriceForProspects { get; set; }

    /// <summary>
    /// Optional links by id, left null when no location or image is set.
    /// </summary>
    public Guid? LocationId { get; set; }
    public Guid? OrganisationImageId { get; set; }

    public bool IsIndividual { get; set; }
    public bool IsOutOfQuotaReservationCountPerPerson { get; set; }

    /// <summary>
    /// Copies the settings, but not Id, OrganisationId, StartDate, DurationInMinutes or any
    /// BaseModel field, from source into this instance. It returns true if any
    /// PropertyHelper.SetPropertyValue call reported true.
    /// </summary>
    public bool CopyFieldsButDatesAndIdsFrom(AppointmentBaseModel source)
    {
        // A null source returns false before any property is touched, so a caller cannot tell it
        // apart from a source for which every call reported false.
        if(source == null)
        {
            return false;
        }

        // Compound |= always evaluates its right-hand side, so every SetPropertyValue call runs
        // even after one reports true. For example, if only Name reports true, the flag becomes
        // true at the first call and stays true while the other 22 properties are still processed.
        bool isDifferent = false;

        // Each call receives the current value, the source value and a lambda that writes into
        // this instance's property. The helper therefore decides whether to assign, and its bool
        // result feeds the flag.
        isDifferent |= PropertyHelper.SetPropertyValue(Name, source.Name, value => Name = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsDogRequired, source.IsDogRequired, value => IsDogRequired = value);
        isDifferent |= PropertyHelper.SetPropertyValue(ScheduleColorHex, source.ScheduleColorHex, value => ScheduleColorHex = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsReservableByActiveClients, source.IsReservableByActiveClients, value => IsReservableByActiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsReservableByInactiveClients, source.IsReservableByInactiveClients, value => IsReservableByInactiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsReservableByProspects, source.IsReservableByProspects, value => IsReservableByProspects = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MaxActiveClientCount, source.MaxActiveClientCount, value => MaxActiveClientCount = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MaxInactiveClientCount, source.MaxInactiveClientCount, value => MaxInactiveClientCount = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MaxProspectCount, source.MaxProspectCount, value => MaxProspectCount = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MessageForActiveClients, source.MessageForActiveClients, value => MessageForActiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MessageForInactiveClients, source.MessageForInactiveClients, value => MessageForInactiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(MessageForProspects, source.MessageForProspects, value => MessageForProspects = value);
        // Nullable values go through the same helper, so a null in source is passed on like any
        // other value.
        isDifferent |= PropertyHelper.SetPropertyValue(HourCountBeforeOpeningReservations, source.HourCountBeforeOpeningReservations, value => HourCountBeforeOpeningReservations = value);
        isDifferent |= PropertyHelper.SetPropertyValue(HourCountBeforeClosingReservations, source.HourCountBeforeClosingReservations, value => HourCountBeforeClosingReservations = value);
        isDifferent |= PropertyHelper.SetPropertyValue(HourCountBeforePreventingCancelations, source.HourCountBeforePreventingCancelations, value => HourCountBeforePreventingCancelations = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsPriceShownToInactiveClients, source.IsPriceShownToInactiveClients, value => IsPriceShownToInactiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsPriceShownToProspects, source.IsPriceShownToProspects, value => IsPriceShownToProspects = value);
        isDifferent |= PropertyHelper.SetPropertyValue(PriceForInactiveClients, source.PriceForInactiveClients, value => PriceForInactiveClients = value);
        isDifferent |= PropertyHelper.SetPropertyValue(PriceForProspects, source.PriceForProspects, value => PriceForProspects = value);
        isDifferent |= PropertyHelper.SetPropertyValue(LocationId, source.LocationId, value => LocationId = value);
        isDifferent |= PropertyHelper.SetPropertyValue(OrganisationImageId, source.OrganisationImageId, value => OrganisationImageId = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsIndividual, source.IsIndividual, value => IsIndividual = value);
        isDifferent |= PropertyHelper.SetPropertyValue(IsOutOfQuotaReservationCountPerPerson, source.IsOutOfQuotaReservationCountPerPerson, value => IsOutOfQuotaReservationCountPerPerson = value);

        // The flag is false only if all 23 calls reported false.
        return isDifferent;
    }

    /// <returns>Max count for a specific client type</returns>
    public int GetMaxCount(ClientTypeEnum clientType) => clientType switch
    {
        ClientTypeEnum.ActiveClient => MaxActiveClientCount,
        ClientTypeEnum.InactiveClient => MaxInactiveClientCount,
        ClientTypeEnum.Prospect => MaxProspectCount,
        _ => throw new NotImplementedException($"Unexpected {nameof(clientType)} '{clientType}'")
    };

    /// <returns>If the current appointment (planning) is reservable for a specific client type</returns>
    public bool GetIsReservable(ClientTypeEnum clientType) => clientType switch
    {
        ClientTypeEnum.ActiveClient => IsReservableByActiveClients,
        ClientTypeEnum.InactiveClient => IsReservableByInactiveClients,
        ClientTypeEnum.Prospect => IsReservableByProspects,
        _ => throw new NotImplementedException($"Unexpected {nameof(clientType)} '{clientType}'")
    };

    /// <returns>Message for a specific client type</returns>
    public string GetMessage(ClientTypeEnum clientType) => clientType switch
    {
        ClientTypeEnum.ActiveClient => MessageForActiveClients,
        ClientTypeEnum.InactiveClient => MessageForInactiveClients,
        ClientTypeEnum.Prospect => MessageForProspects,
        _ => throw new NotImplementedException($"Unexpected {nameof(clientType)} '{clientType}'")
    };

    /// <returns>If the price is shown for a specific client type</returns>
    /// <remarks>
    /// This method supports <see cref="ClientTypeEnum.ActiveClient"/> , which returns <c>false</c>.
    /// </remarks>
    public bool GetIsPriceShown(ClientTypeEnum clientType) => clientType switch
    {
        ClientTypeEnum.ActiveClient => false,
        ClientTypeEnum.InactiveClient => IsPriceShownToInactiveClients,
        ClientTypeEnum.Prospect => IsPriceShownToProspects,
        _ => throw new NotImplementedException($"Unexpected {nameof(clientType)} '{clientType}'")
    };

    /// <returns>If the price for a specific client type</returns>
    /// <remarks>
    /// This method supports <see cref="ClientTypeEnum.ActiveClient"/> , which returns <c>null</c>.
    /// </remarks>
    public decimal? GetPrice(ClientTypeEnum clientType) => clientType switch
    {
        ClientTypeEnum.ActiveClient => null,
        ClientTypeEnum.InactiveClient => PriceForInactiveClients,
        ClientTypeEnum.Prospect => PriceForProspects,
        _ => throw new NotImplementedException($"Unexpected {nameof(clientType)} '{clientType}'")
    };
}
