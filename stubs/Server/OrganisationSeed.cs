// Stand-in for the Lanrobex web server's account creation: the user, its organisation and the organisation's
// initial content (the project's InitialContent resources), with the reference data (durations, closure reasons, breeds).
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.ReferenceData;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Stubs.Server;

public static class OrganisationSeed
{
    private const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==";

    public static StoredUser CreateOrganisation(ServerStore store, RegisterRequest request)
    {
        DateTimeOffset now = DateTimeOffset.Now;
        Guid organisationId = Guid.NewGuid();
        var organisation = new OrganisationDto
        {
            Id = organisationId, Name = request.Email.Split('@')[0], EmailContact = request.Email, IsEnabled = true, CreationDate = now,
            TimeZoneId = request.TimeZoneId, IsoCountryCode = request.IsoCountryCode, IsoCurrencySymbol = request.IsoCurrencySymbol, PreferedCultureEnum = CultureEnum.en,
        };
        var user = new UserDto { Id = Guid.NewGuid(), Email = request.Email, UserName = request.Email.Split('@')[0], OrganisationId = organisationId, IsEnabled = true, CreationDate = now };
        store.Upsert(organisationId, organisation);
        store.Upsert(organisationId, user);

        T Row<T>(T dto) where T : Lanrobex.Application.Responses.BaseDto
        {
            dto.IsEnabled = true;
            dto.CreationDate = now;
            return store.Upsert(organisationId, dto);
        }

        var activities = new[] { InitialContent.Activity_1_Name, InitialContent.Activity_2_Name, InitialContent.Activity_3_Name, InitialContent.Activity_4_Name, InitialContent.Activity_5_Name }
            .Select(name => Row(new ActivityDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = name })).ToList();

        string[] levels = { InitialContent.Level_0_Puppy_Name, InitialContent.Level_0_Adult_Name, InitialContent.Level_1_Adult_Name, InitialContent.Level_2_Adult_Name, InitialContent.Level_3_Adult_Name, InitialContent.Level_4_Adult_Name };
        // The levels' icon: a blank placeholder image
        var icon = Row(new OrganisationImageDto { Id = Guid.NewGuid(), OrganisationId = organisationId, ImageContentTypeEnum = ImageContentTypeEnum.DogLevel, ImageBase64 = BlankPng, AllowUpdate = true });
        for (int rank = 0; rank < levels.Length; rank++)
            Row(new LevelDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = levels[rank], Rank = rank, IsDefaultPuppy = rank == 0, IsDefaultAdult = rank == 1, OrganisationImageId = icon.Id });

        Row(new LocationDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = InitialContent.Location_1_Name, Address = InitialContent.Location_1_Address, IsDefault = true });
        // Where individual lessons at the client's happen
        Row(new LocationDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = "At the client's", IsClientAddress = true });

        var durations = new[] { (1, "1 month", "1 mois"), (3, "3 months", "3 mois"), (6, "6 months", "6 mois"), (12, "1 year", "1 an") }
            .Select(o => Row(new DurationDto { Id = Guid.NewGuid(), NameEn = o.Item2, NameFr = o.Item3, YearCount = o.Item1 / 12, MonthCount = o.Item1 % 12 })).ToList();

        void Offer(string name, params (int Activity, string UnitCount)[] units)
        {
            var offer = Row(new OfferDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = name, DurationId = durations[^1].Id });
            foreach (var (activity, unitCount) in units)
                Row(new OfferActivityDto { Id = Guid.NewGuid(), OfferId = offer.Id, ActivityId = activities[activity - 1].Id, UnitCount = int.Parse(unitCount) });
        }
        Offer(InitialContent.Offer_1_Name, (1, InitialContent.Offer_1_Activity1_UnitCount));
        Offer(InitialContent.Offer_2_Name, (2, InitialContent.Offer_2_Activity2_UnitCount), (3, InitialContent.Offer_2_Activity3_UnitCount));
        Offer(InitialContent.Offer_3_Name, (1, InitialContent.Offer_3_Activity1_UnitCount));

        Row(new PaymentModeDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = InitialContent.PaymentMode_1_Name, PaymentInstructions = InitialContent.PaymentMode_1_PaymentInstructions, IsDefault = true });
        Row(new PaymentModeDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = InitialContent.PaymentMode_2_Name, PaymentInstructions = InitialContent.PaymentMode_2_PaymentInstructions });
        Row(new PaymentModeDto { Id = Guid.NewGuid(), OrganisationId = organisationId, Name = InitialContent.PaymentMode_3_Name, PaymentInstructions = InitialContent.PaymentMode_3_PaymentInstructions });

        Row(new ReservationConfigurationDto
        {
            Id = Guid.NewGuid(), OrganisationId = organisationId, IsReservationEnabled = false, DefaultHourCountBeforeOpeningReservations = 24 * 14,
            DefaultHourCountBeforeClosingReservations = 2, DefaultHourCountBeforePreventingCancelations = 24, QuotaReservationCountPerProspect = 1, QuotaReservationCountPerInactiveClient = 1,
        });

        // Which client and dog fields the app shows: all of them, the required ones locked
        foreach (var (table, columns, locked) in new[]
        {
            ("Clients", "Address1 Address2 Address3 AddressComment AddressComplement BirthDate City Civility ContactComment Email ExternalId FirstName LastName Phone1 Phone2 PrivateComment RegistrationDate ZipCode", "FirstName LastName"),
            ("Dogs", "AggressiveConspecific AggressiveHuman Reactive BirthDate Breed BreedSecondary Origin ClientOwner Fearful WorkWithMuzzle Gender IsNeutered LicenseChecked Name OrganisationImageIdPhoto VaccineChecked VeterinaryName GeneralComment BehaviorComment", "Name ClientOwner"),
        })
        {
            foreach (string column in columns.Split(' '))
                store.Upsert(organisationId, new OrganisationFieldConfigurationDto { Id = Guid.NewGuid(), OrganisationId = organisationId, TableName = table, ColumnName = column, IsVisible = true, IsLocked = locked.Split(' ').Contains(column) });
        }

        for (int i = 1; i <= 7; i++)
        {
            string label = InitialContent.ResourceManager.GetString($"ClosureReason_{i:00}_Label");
            string message = InitialContent.ResourceManager.GetString($"ClosureReason_{i:00}_DefaultMessageFormat");
            Row(new ClosureReasonDto { Id = Guid.NewGuid(), LabelEn = label, LabelFr = label, DefaultMessageFormatEn = message, DefaultMessageFormatFr = message });
        }

        foreach (var (origin, name) in new[] { ("GB", "Border Collie"), ("DE", "German Shepherd"), ("GB", "Labrador Retriever"), ("FR", "Beauceron"), ("BE", "Belgian Malinois"), ("GB", "Beagle"), ("", "Mixed breed") })
            Row(new BreedDto { Id = Guid.NewGuid(), OriginName = origin, NameEn = name, NameFr = name });

        return new StoredUser { User = user, Password = request.Password, Role = RoleEnum.Trainer };
    }
}
