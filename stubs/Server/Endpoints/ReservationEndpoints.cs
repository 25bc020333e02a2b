// Stand-in for the Lanrobex web server's Reservation calls: appointments (regular, recurring with their activity,
// level and payment-mode rows and exceptions) are saved, cancelled and deleted, reservations are made and cancelled,
// spending and giving back the units of the client's membership activities; the devices get it all through sync.
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Newtonsoft.Json;

namespace Lanrobex.Stubs.Server;

public static class ReservationEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/v1/Appointment", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<AppointmentChangeRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            if (request.DeletedRecurringAppointmentId is Guid deletedId)
                DeleteRecurring(store, organisationId, deletedId);
            foreach (var regular in request.RegularAppointmentRequests ?? new())
                SaveRegular(store, organisationId, regular);
            foreach (var recurring in request.RecurringAppointmentRequests ?? new())
            {
                Guid id = recurring.RecurringAppointment.Id;
                recurring.RecurringAppointment.OrganisationId = organisationId;
                store.Upsert(organisationId, recurring.RecurringAppointment);
                ReplaceRows(store, organisationId, recurring.RecurringAppointmentActivities, o => o.RecurringAppointmentId == id);
                ReplaceRows(store, organisationId, recurring.RecurringAppointmentLevels, o => o.RecurringAppointmentId == id);
                ReplaceRows(store, organisationId, recurring.RecurringAppointmentPaymentModes, o => o.RecurringAppointmentId == id);
            }
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Appointment/Cancel", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<CancelAppointmentRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            Guid? regularId = RegularInstanceId(store, organisationId, request.AppointmentType, request.AppointmentId, request.InstanceDate);
            if (regularId == null)
                return LanrobexServer.Json(ResultDto<AppointmentInfoDto>.Fail("Unknown appointment."));
            CancelAppointments(http, new[] { regularId.Value }, request.CancelationMessage);
            return LanrobexServer.Json(ResultDto<AppointmentInfoDto>.Success(new AppointmentInfoDto(AppointmentTypeEnum.Regular, regularId.Value, request.InstanceDate)));
        });

        app.MapPost("/v1/Appointment/Uncancel", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<UncancelAppointmentRequest>();
            return http.Store().Update<RegularAppointmentDto>(http.OrganisationId(), request.RegularAppointmentId, o =>
            {
                o.IsCanceled = false; o.CancelationMessage = null; o.CancelationDate = null; o.CancelationUserId = null;
            }) ? LanrobexServer.Ok() : LanrobexServer.Json(ResultDto.Fail("Unknown appointment."));
        });

        app.MapPost("/v1/Appointment/Delete", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<DeleteAppointmentRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            // "Regular" asks for the occurrence only: a regular appointment, or the occurrence of a recurring one at the instance date
            if (request.AppointmentType == AppointmentTypeEnum.Regular && store.Find<RegularAppointmentDto>(organisationId, request.AppointmentId) != null)
            {
                if (store.Alive<ReservationDto>(organisationId).Any(o => o.RegularAppointmentId == request.AppointmentId && !o.IsCanceled))
                    return LanrobexServer.Json(ResultDto.Fail("This appointment has reservations: cancel them before deleting it."));
                var regular = store.Find<RegularAppointmentDto>(organisationId, request.AppointmentId);
                DeleteRegular(store, organisationId, request.AppointmentId);
                if (regular?.RecurringAppointmentId is Guid recurringId)
                    AddException(store, organisationId, recurringId, regular.RecurringAppointmentDate ?? regular.StartDate.Date);
            }
            else if (request.InstanceDate is DateTime instanceDate)
                AddException(store, organisationId, request.AppointmentId, instanceDate.Date);
            else
                DeleteRecurring(store, organisationId, request.AppointmentId);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Appointment/DeleteAllAppointmentsWithoutReservation", async (HttpContext http) =>
        {
            await http.ReadAsync<DeleteAllAppointmentsWithoutReservationRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            var reserved = store.Alive<ReservationDto>(organisationId).Select(o => o.RegularAppointmentId).ToHashSet();
            var regulars = store.Alive<RegularAppointmentDto>(organisationId);
            foreach (var regular in regulars.Where(o => !reserved.Contains(o.Id)))
                DeleteRegular(store, organisationId, regular.Id);
            foreach (var recurring in store.Alive<RecurringAppointmentDto>(organisationId).Where(o => !regulars.Any(r => r.RecurringAppointmentId == o.Id && reserved.Contains(r.Id))))
                DeleteRecurring(store, organisationId, recurring.Id);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Reservation/Cancel", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<CancelReservationRequest>();
            CancelReservations(http, request.ReservationIds ?? new(), request.CancelationMessage);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Reservation/Client", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<CreateClientReservationRequest>();
            return LanrobexServer.Json(Reserve(http, request));
        });

        app.MapPost("/v1/Reservation/Individual", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<CreateIndividualAppointmentRequest>();
            SaveRegular(http.Store(), http.OrganisationId(), request.RegularAppointmentRequest);
            ResultDto result = Reserve(http, request.ReservationRequest);
            return LanrobexServer.Json(result.Succeeded ? ResultDto.Success() : result);
        });

        app.MapPost("/v1/Reservation/MultipleIndividual", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<CreateMultipleIndividualAppointmentsRequest>();
            foreach (var individual in request.CreateIndividualAppointmentRequests)
            {
                SaveRegular(http.Store(), http.OrganisationId(), individual.RegularAppointmentRequest);
                if (Reserve(http, individual.ReservationRequest) is { Succeeded: false } failed)
                    return LanrobexServer.Json(ResultDto.Fail(failed.Message));
            }
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Reservation/FindUsableMembershipActivity", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<MembershipApplicableToAppointmentRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            var appointmentActivities = request.AppointmentType == AppointmentTypeEnum.Regular
                ? store.Alive<RegularAppointmentActivityDto>(organisationId).Where(o => o.RegularAppointmentId == request.AppointmentId).Select(o => (o.Id, o.ActivityId, o.CostInUnit))
                : store.Alive<RecurringAppointmentActivityDto>(organisationId).Where(o => o.RecurringAppointmentId == request.AppointmentId).Select(o => (o.Id, o.ActivityId, o.CostInUnit));
            DateTime date = (request.InstanceDate ?? DateTime.Today).Date;
            var memberships = store.Alive<MembershipDto>(organisationId)
                .Where(o => o.ClientId == request.ClientId && o.IsEnabled && o.StartDate.Date <= date && (o.EndDate == null || o.EndDate.Value.Date >= date))
                .OrderBy(o => o.EndDate ?? DateTime.MaxValue).ThenBy(o => o.StartDate).ToList();
            var usable = (from membership in memberships
                          from appointmentActivity in appointmentActivities
                          from membershipActivity in store.Alive<MembershipActivityDto>(organisationId)
                          where membershipActivity.MembershipId == membership.Id && membershipActivity.ActivityId == appointmentActivity.ActivityId
                                && (membershipActivity.RemainingUnitCount == null || membershipActivity.RemainingUnitCount >= appointmentActivity.CostInUnit)
                          select new MembershipApplicableToAppointmentResponse
                          {
                              Activity = store.Find<ActivityDto>(organisationId, appointmentActivity.ActivityId),
                              Membership = membership,
                              MembershipActivity = membershipActivity,
                              AppointmentType = request.AppointmentType,
                              AppointmentActivityId = appointmentActivity.Id,
                              CostInUnit = appointmentActivity.CostInUnit,
                          }).FirstOrDefault();
            return LanrobexServer.Json(ResultDto<MembershipApplicableToAppointmentResponse>.Success(usable));
        });
    }

    private static void SaveRegular(ServerStore store, Guid organisationId, RegularAppointmentChangeRequest request)
    {
        Guid id = request.RegularAppointment.Id;
        request.RegularAppointment.OrganisationId = organisationId;
        store.Upsert(organisationId, request.RegularAppointment);
        ReplaceRows(store, organisationId, request.RegularAppointmentActivities, o => o.RegularAppointmentId == id);
        ReplaceRows(store, organisationId, request.RegularAppointmentLevels, o => o.RegularAppointmentId == id);
        ReplaceRows(store, organisationId, request.RegularAppointmentPaymentModes, o => o.RegularAppointmentId == id);
    }

    /// <summary>The appointment's rows of type T are the given ones: the others are deleted.</summary>
    private static void ReplaceRows<T>(ServerStore store, Guid organisationId, List<T> rows, Func<T, bool> ofAppointment) where T : BaseDto
    {
        rows ??= new();
        foreach (var old in store.Alive<T>(organisationId).Where(ofAppointment).Where(o => !rows.Any(row => ServerStore.IdOf(row) == ServerStore.IdOf(o))))
            store.Delete<T>(organisationId, ServerStore.IdOf(old));
        store.UpsertAll(organisationId, rows);
    }

    private static void DeleteRegular(ServerStore store, Guid organisationId, Guid id)
    {
        store.Delete<RegularAppointmentDto>(organisationId, id);
        ReplaceRows<RegularAppointmentActivityDto>(store, organisationId, null, o => o.RegularAppointmentId == id);
        ReplaceRows<RegularAppointmentLevelDto>(store, organisationId, null, o => o.RegularAppointmentId == id);
        ReplaceRows<RegularAppointmentPaymentModeDto>(store, organisationId, null, o => o.RegularAppointmentId == id);
    }

    /// <summary>Deletes a recurring appointment with its rows and its occurrences that hold no reservation.</summary>
    private static void DeleteRecurring(ServerStore store, Guid organisationId, Guid id)
    {
        store.Delete<RecurringAppointmentDto>(organisationId, id);
        ReplaceRows<RecurringAppointmentActivityDto>(store, organisationId, null, o => o.RecurringAppointmentId == id);
        ReplaceRows<RecurringAppointmentLevelDto>(store, organisationId, null, o => o.RecurringAppointmentId == id);
        ReplaceRows<RecurringAppointmentPaymentModeDto>(store, organisationId, null, o => o.RecurringAppointmentId == id);
        ReplaceRows<RecurringAppointmentExceptionDto>(store, organisationId, null, o => o.RecurringAppointmentId == id);
        var reserved = store.Alive<ReservationDto>(organisationId).Select(o => o.RegularAppointmentId).ToHashSet();
        foreach (var instance in store.Alive<RegularAppointmentDto>(organisationId).Where(o => o.RecurringAppointmentId == id && !reserved.Contains(o.Id)))
            DeleteRegular(store, organisationId, instance.Id);
    }

    private static void AddException(ServerStore store, Guid organisationId, Guid recurringId, DateTime date) =>
        store.Upsert(organisationId, new RecurringAppointmentExceptionDto { Id = Guid.NewGuid(), RecurringAppointmentId = recurringId, ExceptionDate = date, IsEnabled = true, CreationDate = DateTimeOffset.UtcNow });

    /// <summary>
    /// The regular appointment an instance is held in: the regular appointment itself, or for a recurring one the
    /// occurrence at that date, made a regular appointment (with the recurring one's rows) when it is not one yet.
    /// </summary>
    private static Guid? RegularInstanceId(ServerStore store, Guid organisationId, AppointmentTypeEnum type, Guid appointmentId, DateTime instanceDate)
    {
        if (type == AppointmentTypeEnum.Regular)
            return store.Find<RegularAppointmentDto>(organisationId, appointmentId)?.Id;
        var recurring = store.Find<RecurringAppointmentDto>(organisationId, appointmentId);
        if (recurring == null)
            return null;
        var existing = store.Alive<RegularAppointmentDto>(organisationId).FirstOrDefault(o => o.RecurringAppointmentId == appointmentId && o.RecurringAppointmentDate?.Date == instanceDate.Date);
        if (existing != null)
            return existing.Id;
        var regular = JsonConvert.DeserializeObject<RegularAppointmentDto>(JsonConvert.SerializeObject(recurring));
        regular.Id = Guid.NewGuid();
        regular.StartDate = instanceDate.Date + recurring.StartDate.TimeOfDay;
        regular.RecurringAppointmentId = appointmentId;
        regular.RecurringAppointmentDate = instanceDate.Date;
        regular.CreationDate = DateTimeOffset.UtcNow;
        SaveRegular(store, organisationId, new RegularAppointmentChangeRequest(regular,
            store.Alive<RecurringAppointmentActivityDto>(organisationId).Where(o => o.RecurringAppointmentId == appointmentId)
                .Select(o => new RegularAppointmentActivityDto { Id = Guid.NewGuid(), RegularAppointmentId = regular.Id, ActivityId = o.ActivityId, CostInUnit = o.CostInUnit, IsEnabled = true, CreationDate = regular.CreationDate }).ToList(),
            store.Alive<RecurringAppointmentLevelDto>(organisationId).Where(o => o.RecurringAppointmentId == appointmentId)
                .Select(o => new RegularAppointmentLevelDto { Id = Guid.NewGuid(), RegularAppointmentId = regular.Id, LevelId = o.LevelId, IsEnabled = true, CreationDate = regular.CreationDate }).ToList(),
            store.Alive<RecurringAppointmentPaymentModeDto>(organisationId).Where(o => o.RecurringAppointmentId == appointmentId)
                .Select(o => new RegularAppointmentPaymentModeDto { Id = Guid.NewGuid(), RegularAppointmentId = regular.Id, PaymentModeId = o.PaymentModeId, IsEnabled = true, CreationDate = regular.CreationDate }).ToList()));
        return regular.Id;
    }

    /// <summary>Books the client on the appointment's instance and spends the units of the membership activity.</summary>
    private static ResultDto<ReservationDto> Reserve(HttpContext http, CreateClientReservationRequest request)
    {
        var (store, organisationId) = (http.Store(), http.OrganisationId());
        var info = request.AppointmentInfo;
        Guid? regularId = RegularInstanceId(store, organisationId, info.AppointmentType, info.AppointmentId, info.InstanceDate);
        if (regularId == null)
            return ResultDto<ReservationDto>.Fail("Unknown appointment.");
        if (store.Alive<ReservationDto>(organisationId).Any(o => o.RegularAppointmentId == regularId && o.ClientId == request.ClientId && o.DogId == request.DogId && !o.IsCanceled))
            return ResultDto<ReservationDto>.Fail("This client already has a reservation on this appointment.");
        if (request.MembershipActivityId is Guid membershipActivityId)
        {
            var membershipActivity = store.Find<MembershipActivityDto>(organisationId, membershipActivityId);
            if (membershipActivity == null || membershipActivity.RemainingUnitCount < request.CostInUnit)
                return ResultDto<ReservationDto>.Fail("The membership has not enough units left.");
            store.Update<MembershipActivityDto>(organisationId, membershipActivityId, o => o.RemainingUnitCount -= request.CostInUnit);
        }
        var reservation = store.Upsert(organisationId, new ReservationDto
        {
            Id = Guid.NewGuid(), ClientId = request.ClientId, DogId = request.DogId, RegularAppointmentId = regularId.Value,
            ReservationChannelEnum = request.ReservationChannel, MembershipActivityId = request.MembershipActivityId, ReservationDate = DateTimeOffset.UtcNow,
            IsActiveClientReservation = request.MembershipActivityId != null, CostInUnit = request.MembershipActivityId != null ? request.CostInUnit : 0,
            Price = request.Price, IsEnabled = true, CreationDate = DateTimeOffset.UtcNow,
        });
        return ResultDto<ReservationDto>.Success(reservation);
    }

    /// <summary>Cancels reservations and gives their units back to the membership activity they were spent on.</summary>
    private static void CancelReservations(HttpContext http, IEnumerable<Guid> reservationIds, string message)
    {
        var (store, organisationId) = (http.Store(), http.OrganisationId());
        foreach (var reservation in reservationIds.Select(id => store.Find<ReservationDto>(organisationId, id)).Where(o => o != null && !o.IsCanceled).ToList())
        {
            store.Update<ReservationDto>(organisationId, reservation.Id, o =>
            {
                o.IsCanceled = true; o.CancelationMessage = message; o.CancelationDate = DateTimeOffset.UtcNow; o.CancelationUserId = http.User().User.Id;
            });
            if (reservation.MembershipActivityId is Guid membershipActivityId)
                store.Update<MembershipActivityDto>(organisationId, membershipActivityId, o => o.RemainingUnitCount += reservation.CostInUnit);
        }
    }

    /// <summary>Cancels the regular appointments (with their reservations) a closure covers.</summary>
    public static void CancelAppointments(HttpContext http, IEnumerable<Guid> regularAppointmentIds, string message)
    {
        var (store, organisationId) = (http.Store(), http.OrganisationId());
        foreach (Guid id in regularAppointmentIds)
        {
            if (!store.Update<RegularAppointmentDto>(organisationId, id, o => { o.IsCanceled = true; o.CancelationMessage = message; o.CancelationDate = DateTimeOffset.UtcNow; o.CancelationUserId = http.User().User.Id; }))
                continue;
            CancelReservations(http, store.Alive<ReservationDto>(organisationId).Where(o => o.RegularAppointmentId == id).Select(o => o.Id), message);
        }
    }
}
