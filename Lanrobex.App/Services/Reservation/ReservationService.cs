/*
 * Serves reservations and appointments by reading local SQLite data through DAO objects and by
 * sending changes to the web service. Each read method builds a new DAO and returns its result, in
 * some cases inside a caller's transaction. Most online operations pass the web call as a delegate
 * to SyncService.ExecuteAndSyncOnlineFeature rather than calling it directly. For the planning
 * calendar, CalculateAllAppointmentsAsync loads recurring series and regular appointments with
 * their child rows and builds Appointment objects through ReservationServiceHelper. It then
 * records the days of regular appointments that belong to a series as exception dates of that
 * series. GetAppointmentsAtDate applies the same exclusion rules to view models for a single day.
 */
using Lanrobex.App.Database.Reservation;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Sorts.Reservation;
using Microsoft.Maui.Graphics;
using SQLite;
using Syncfusion.Maui.Scheduler;
using OneOf;

namespace Lanrobex.App.Services.Reservation;

public class ReservationService : IReservationService
{
    /// <summary>
    /// Looked up from the app resources on every read. ToScheduleColor falls back to it when an
    /// appointment has no hex color.
    /// </summary>
    public static Color DefaultAppointmentColor => App.CurrentApp.GetColorFromRessource("DefaultScheduleColor");

    // Web services
    private IWebServiceReservation WebServiceReservation => IoC.Resolve<IWebServiceReservation>();
    /// <summary>
    /// These collaborators are resolved from the container on each access and never cached, so the
    /// service itself holds no state between calls.
    /// </summary>
    private ISyncService SyncService => IoC.Resolve<ISyncService>();
    private IAccountService AccountService => IoC.Resolve<IAccountService>();


    #region Reservations
    /// <summary>
    /// The filter, transaction and limit go to the DAO unchanged. What 0 means for maxResultCount
    /// is decided by ReservationDao; the appointment queries in this class treat 0 as "no limit".
    /// </summary>
    public async Task<List<ReservationEntity>> GetAllAsync(ReservationFilter filter, SQLiteConnection transaction = null, int maxResultCount = 0)
    {
        var reservationDao = new ReservationDao();
        return await reservationDao.GetAllAsync(filter, transaction, maxResultCount);
    }

    public async Task<List<ReservationEntity>> FindAllReservationsAsync(IEnumerable<Guid> reservationIds)
    {
        var reservationDao = new ReservationDao();
        return await reservationDao.FindAllAsync(reservationIds);
    }

    /// <summary>
    /// Only the client id and the two inclusion flags are set on the filter; every other criterion
    /// keeps the filter's default value.
    /// </summary>
    public async Task<List<ReservationEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null, int maxResultCount = 0)
    {
        var reservationDao = new ReservationDao();
        var filter = new ReservationFilter
        {
            ClientId = clientId,
            IncludeDisabled = includeDisabled,
            IncludeDeleted = includeDeleted,
        };
        return await reservationDao.GetAllAsync(filter, transaction, maxResultCount);
    }

    /// <summary>
    /// Opens its own transaction and delegates to the transaction-bound overload.
    /// RunTaskInTransactionAsync takes a callback that returns nothing, so the DAO's answer is
    /// captured in the local variable and returned after the transaction completes.
    /// </summary>
    public async Task<bool> DeleteWithChildrenAsync(Guid reservationId, bool isDeleted)
    {
        var databaseConnection = IoC.Resolve<ISQLiteAsyncConnectionSecure>();
        bool result = false;
        await databaseConnection.RunTaskInTransactionAsync(async transaction =>
        {
            result = await DeleteWithChildrenAsync(reservationId, isDeleted, transaction);
        });
        return result;
    }

    /// <summary>
    /// Use this overload when the delete has to join a transaction the caller already holds. The
    /// isDeleted flag and the boolean result pass straight through the DAO.
    /// </summary>
    public async Task<bool> DeleteWithChildrenAsync(Guid reservationId, bool isDeleted, SQLiteConnection transaction)
    {
        var reservationDao = new ReservationDao();
        return await reservationDao.DeleteAsync(reservationId, isDeleted, transaction);
    }

    /// <summary>
    /// Deletes run one after another on the shared transaction. Each per-item result is discarded,
    /// and an empty sequence does nothing.
    /// </summary>
    public async Task DeleteAllWithChildrenAsync(IEnumerable<Guid> reservationIds, bool isDeleted, SQLiteConnection transaction)
    {
        foreach (var reservationId in reservationIds)
        {
            await DeleteWithChildrenAsync(reservationId, isDeleted, transaction);
        }
    }

    /// <summary>
    /// Not marked async; the DAO task is returned directly, so the result is one CountById per
    /// regular appointment id that matches the filter.
    /// </summary>
    public Task<List<CountById>> GetReservationCountGroupedByRegularAppointmentIdsAsync(ReservationFilter filter)
    {
        var reservationDao = new ReservationDao();
        return reservationDao.GetCountByRegularAppointmentIdsAsync(filter);
    }

    /// <summary>
    /// Counts non-deleted reservations for a single regular appointment. A null
    /// isReservationCanceled leaves the cancellation criterion unset; true or false restricts the
    /// count to that state.
    /// </summary>
    public async Task<int> GetReservationCountAsync(Guid regularAppointmentId, bool? isReservationCanceled = null)
    {
        var reservationDao = new ReservationDao();
        var counts = await reservationDao.GetCountByRegularAppointmentIdsAsync(new ReservationFilter
        {
            IncludeDeleted = false,
            IsCanceled = isReservationCanceled,
            RegularAppointmentIds = new() { regularAppointmentId },
        });
        // No group means no matching reservation, which is reported as a count of 0 rather than as
        // an error.
        if (counts.Count == 0)
        {
            return 0;
        }
        // The filter names exactly one regular appointment id, so at most one group should come
        // back. Any more is treated as a data error and thrown.
        if (counts.Count > 1)
        {
            throw new UnexpectedResultException($"{counts.Count} groups of regularAppointmentId were returned in a request with a single regularAppointmentId='{regularAppointmentId:D}'. This in unexpected. ");
        }
        var count = counts[0];
        return count.Count;
    }

    /// <summary>
    /// The web call is wrapped in a lambda so that SyncService decides when it runs. The same
    /// wrapping is used by every online create, cancel, change and delete method below.
    /// </summary>
    public Task<ResultDto> CancelReservationsOnlineAsync(CancelReservationRequest cancelRequest)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.CancelReservationsAsync(cancelRequest));
    }

    public Task<ResultDto<ReservationDto>> CreateClientReservationOnlineAsync(CreateClientReservationRequest createRequest)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.CreateClientReservationAsync(createRequest));
    }

    public Task<ResultDto> CreateIndividualAppointmentOnlineAsync(CreateIndividualAppointmentRequest createRequest)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.CreateIndividualAppointmentAsync(createRequest));
    }

    /// <summary>
    /// Needs a valid internet connection in any case.
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public Task<ResultDto<MembershipApplicableToAppointmentResponse>> FindUsableMembershipActivityOnlineAsync(MembershipApplicableToAppointmentRequest request)
    {
        // Unlike the other online methods, this call goes straight to the web service without
        // passing through SyncService.
        return WebServiceReservation.FindUsableMembershipActivityOnlineAsync(request);
    }
    #endregion // Reservations

    #region RegularAppointment

    /// <summary>
    /// The transaction is optional; when it is null, the DAO decides which connection to use.
    /// </summary>
    public Task<List<RegularAppointmentEntity>> FindAllRegularAppointmentsAsync(IEnumerable<Guid> regularAppointmentIds, SQLiteConnection? transaction = null)
    {
        var regularAppointmentDao = new RegularAppointmentDao();
        return regularAppointmentDao.FindAllAsync(regularAppointmentIds, transaction);
    }

    public Task<RegularAppointmentEntity> FindRegularAppointmentAsync(Guid appointmentId, SQLiteConnection transaction = null)
    {
        var regularAppointmentDao = new RegularAppointmentDao();
        return regularAppointmentDao.FindAsync(appointmentId, transaction);
    }

    public Task<ResultDto> CreateMultipleIndividualAppointmentsOnlineAsync(CreateMultipleIndividualAppointmentsRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.CreateMultipleIndividualAppointmentsAsync(request));
    }
    #endregion // RegularAppointment

    #region RecurringAppointment

    public Task<RecurringAppointmentEntity> FindRecurringAppointmentAsync(Guid appointmentId, SQLiteConnection? transaction = null)
    {
        var recurringAppointmentDao = new RecurringAppointmentDao();
        return recurringAppointmentDao.FindAsync(appointmentId, transaction);
    }

    #endregion // RecurringAppointment

    #region AppointmentBase
    /// <summary>
    /// Fills one mixed list: regular appointments come first, then recurring ones, with
    /// maxResultCount applied to the combined total.
    /// </summary>
    public async Task<List<AppointmentBaseEntity>> GetAllAppointmentBaseAsync(AppointmentBaseFilter filter, int maxResultCount = 0)
    {
        var regularAppointmentFilter = new RegularAppointmentFilter(filter);
        var regularAppointmentDao = new RegularAppointmentDao();
        var regularAppointments = await regularAppointmentDao.GetAllAsync(regularAppointmentFilter, maxResultCount: maxResultCount);

        var appointmentBases = new List<AppointmentBaseEntity>();
        appointmentBases.AddRange(regularAppointments);

        // The recurring query runs only when there is no limit or the regular query left room
        // under it. For example, a limit of 10 with 10 regular results skips the recurring query
        // entirely.
        if (maxResultCount == 0 || regularAppointments.Count < maxResultCount)
        {
            // A limit of 0 stays 0 (no limit). Otherwise the remainder is used: a limit of 10 with
            // 7 regular results leaves 3 for recurring ones.
            maxResultCount = maxResultCount == 0 ? 0 : maxResultCount - regularAppointments.Count;
            var recurringAppointmentFilter = new RecurringAppointmentFilter(filter);
            var recurringAppointmentDao = new RecurringAppointmentDao();
            var recurringAppointments = await recurringAppointmentDao.GetAllAsync(recurringAppointmentFilter, maxResultCount: maxResultCount);
            appointmentBases.AddRange(recurringAppointments);
        }

        return appointmentBases;
    }

    /// <summary>
    /// Only Regular and Recurring are supported; any other enum value throws
    /// NotImplementedException.
    /// </summary>
    public async Task<AppointmentBaseEntity> FindAppointmentBaseAsync(AppointmentTypeEnum appointmentType, Guid appointmentId)
    {
        switch (appointmentType)
        {
            case AppointmentTypeEnum.Regular:
                return await FindRegularAppointmentAsync(appointmentId);

            case AppointmentTypeEnum.Recurring:
                return await FindRecurringAppointmentAsync(appointmentId);

            default:
                throw new NotImplementedException($"Unexpected appointmentType '{appointmentType}'");
        }
    }

    /// <summary>
    /// Recurring series are loaded with only an upper start bound, because a series that began
    /// before startDate can still have occurrences inside the range. Regular appointments are
    /// limited to start dates between startDate and endDate.
    /// </summary>
    public async Task<List<Appointment>> CalculateAllAppointmentsAsync(DateTime startDate, DateTime endDate)
    {
        // Get the recurring appointments
        var recurringAppointments = await CalculateRecurringAppointmentsAsync(endDate);

        // Get the regular appointments
        var regularAppointments = await CalculateRegularAppointmentsAsync(startDate, endDate);

        // This has to run after both lists are built, because it adds exception dates to the
        // recurring Appointment objects in place.
        AddAllRecurrenceExceptionDatesFromRegularAppointments(recurringAppointments, regularAppointments);

        // Union removes any item equal to an earlier one under Appointment's equality and keeps
        // recurring items ahead of regular ones.
        var appointments = recurringAppointments.Union(regularAppointments);

        return appointments.ToList();
    }

    /// <summary>
    /// Groups regular appointments that point to a series and adds each one's day to that series'
    /// exception dates. Regular appointments whose series is not in recurringAppointments are
    /// ignored. Dates are appended without checking for duplicates.
    /// </summary>
    public void AddAllRecurrenceExceptionDatesFromRegularAppointments(List<Appointment> recurringAppointments, List<Appointment> regularAppointments)
    {
        foreach (var group in regularAppointments.Where(regularAppointment => regularAppointment.RecurringAppointmentId != null).GroupBy(regularAppointment => regularAppointment.RecurringAppointmentId!.Value))
        {
            var recurringAppointmentId = group.Key;
            var recurringAppointment = recurringAppointments.FirstOrDefault(o => o.Id == recurringAppointmentId);
            if (recurringAppointment != null)
            {
                // Created on demand so that series with no earlier exception dates can take new
                // ones.
                recurringAppointment.AllRecurrenceExceptionDates ??= new();
                // RecurringAppointmentDate is used when it is set; otherwise the regular
                // appointment's own start day is used. For example, an occurrence moved from day D
                // to day D+1 with RecurringAppointmentDate set to D excludes D, not D+1.
                var allRegularDate = group.Select(regularAppointment => regularAppointment.RecurringAppointmentDate ?? regularAppointment.StartDate.Date);
                recurringAppointment.AllRecurrenceExceptionDates.AddRange(allRegularDate);
            }
        }
    }

    /// <summary>
    /// Loads non-deleted regular appointments in the range, then fetches activities, levels and
    /// payment modes with one query each for all the ids. The child rows are matched to each
    /// appointment in memory before the helper builds the Appointment.
    /// </summary>
    private async Task<List<Appointment>> CalculateRegularAppointmentsAsync(DateTime startDate, DateTime endDate)
    {
        //Get the regular appointments using the regular appointment filter
        var regularAppointmentDao = new RegularAppointmentDao();
        RegularAppointmentFilter regularAppointmentFilter = new()
        {
            IncludeDeleted = false,
            StartDateMinValue = startDate,
            StartDateMaxValue = endDate,
        };
        var regularAppointments = await regularAppointmentDao.GetAllAsync(regularAppointmentFilter);
        var regularAppointmentActivityDao = new RegularAppointmentActivityDao();
        var regularAppointmentActivities = await regularAppointmentActivityDao.GetAllAsync(new RegularAppointmentActivityFilter
        {
            IncludeDeleted = false,
            RegularAppointmentIds = regularAppointments.Select(o => o.Id).ToList(),
        });
        var regularAppointmentLevelDao = new RegularAppointmentLevelDao();
        var regularAppointmentLevels = await regularAppointmentLevelDao.GetAllAsync(new RegularAppointmentLevelFilter
        {
            IncludeDeleted = false,
            RegularAppointmentIds = regularAppointments.Select(o => o.Id).ToList(),
        });
        var regularAppointmentPaymentModeDao = new RegularAppointmentPaymentModeDao();
        var regularAppointmentPaymentModes = await regularAppointmentPaymentModeDao.GetAllAsync(new RegularAppointmentPaymentModeFilter
        {
            IncludeDeleted = false,
            RegularAppointmentIds = regularAppointments.Select(o => o.Id).ToList(),
        });
        var appointments = new List<Appointment>();
        foreach (var regularAppointment in regularAppointments)
        {
            // Each Where scans the full child list, so cost grows with appointments times child
            // rows. The filters are deferred and only run when the helper enumerates them.
            var regularAppointmentLevelsOfThisList = regularAppointmentLevels.Where(o => o.RegularAppointmentId == regularAppointment.Id);
            var regularAppointmentActivitiesOfThisList = regularAppointmentActivities.Where(o => o.RegularAppointmentId == regularAppointment.Id);
            var regularAppointmentPaymentModesOfThisList = regularAppointmentPaymentModes.Where(o => o.RegularAppointmentId == regularAppointment.Id);
            var appointment = ReservationServiceHelper.BuildAppointmentFromRegular(regularAppointment, regularAppointmentActivitiesOfThisList, regularAppointmentLevelsOfThisList, regularAppointmentPaymentModesOfThisList);
            appointments.Add(appointment);
        }
        return appointments;
    }

    /// <summary>
    /// Follows the same pattern as the regular loader but also fetches the recurrence exceptions
    /// stored for each series. It is static because it uses no instance members.
    /// </summary>
    private static async Task<List<Appointment>> CalculateRecurringAppointmentsAsync(DateTime endDate)
    {
        //Get the recurring appointments using the recurring appointment filter
        var recurringAppointmentDao = new RecurringAppointmentDao();
        RecurringAppointmentFilter recurringAppointmentFilter = new()
        {
            IncludeDeleted = false,
            StartDateMaxValue = endDate,
        };
        var recurringAppointments = await recurringAppointmentDao.GetAllAsync(recurringAppointmentFilter);
        var recurringAppointmentActivityDao = new RecurringAppointmentActivityDao();
        var recurringAppointmentActivities = await recurringAppointmentActivityDao.GetAllAsync(new RecurringAppointmentActivityFilter
        {
            IncludeDeleted = false,
            RecurringAppointmentIds = recurringAppointments.Select(o => o.Id).ToList(),
        });
        var recurringAppointmentLevelDao = new RecurringAppointmentLevelDao();
        var recurringAppointmentLevels = await recurringAppointmentLevelDao.GetAllAsync(new RecurringAppointmentLevelFilter
        {
            IncludeDeleted = false,
            RecurringAppointmentIds = recurringAppointments.Select(o => o.Id).ToList(),
        });
        var recurringAppointmentPaymentModeDao = new RecurringAppointmentPaymentModeDao();
        var recurringAppointmentPaymentModes = await recurringAppointmentPaymentModeDao.GetAllAsync(new RecurringAppointmentPaymentModeFilter
        {
            IncludeDeleted = false,
            RecurringAppointmentIds = recurringAppointments.Select(o => o.Id).ToList(),
        });
        var recurringAppointmentExceptionDao = new RecurringAppointmentExceptionDao();
        var recurringAppointmentExceptions = await recurringAppointmentExceptionDao.GetAllAsync(new RecurringAppointmentExceptionFilter
        {
            IncludeDeleted = false,
            RecurringAppointmentIds = recurringAppointments.Select(o => o.Id).ToList(),
        });
        var appointments = new List<Appointment>();
        foreach (var recurringAppointment in recurringAppointments)
        {
            var recurringAppointmentActivitiesOfThisList = recurringAppointmentActivities.Where(o => o.RecurringAppointmentId == recurringAppointment.Id);
            var recurringAppointmentLevelsOfThisList = recurringAppointmentLevels.Where(o => o.RecurringAppointmentId == recurringAppointment.Id);
            var recurringAppointmentPaymentModesOfThisList = recurringAppointmentPaymentModes.Where(o => o.RecurringAppointmentId == recurringAppointment.Id);
            var exceptionsOfThisList = recurringAppointmentExceptions.Where(o => o.RecurringAppointmentId == recurringAppointment.Id);
            var appointment = ReservationServiceHelper.BuildAppointmentFromRecurring(recurringAppointment,
                recurringAppointmentActivitiesOfThisList,
                recurringAppointmentLevelsOfThisList,
                recurringAppointmentPaymentModesOfThisList,
                exceptionsOfThisList);
            appointments.Add(appointment);
        }
        return appointments;
    }

    /// <summary>
    /// Builds one Appointment on demand, using single-id filters in place of the id lists that the
    /// range loaders use. Regular and recurring cases fetch the same child tables, and only the
    /// recurring case adds exceptions.
    /// </summary>
    public async Task<Appointment> CalculateAppointmentAsync(Guid appointmentId, AppointmentTypeEnum appointmentType)
    {
        switch (appointmentType)
        {
            case AppointmentTypeEnum.Regular:
                {
                    var regularAppointment = await FindRegularAppointmentAsync(appointmentId);
                    var regularAppointmentActivities = await new RegularAppointmentActivityDao().GetAllAsync(new RegularAppointmentActivityFilter
                    {
                        IncludeDeleted = false,
                        RegularAppointmentId = appointmentId,
                    });
                    var regularAppointmentLevels = await new RegularAppointmentLevelDao().GetAllAsync(new RegularAppointmentLevelFilter
                    {
                        IncludeDeleted = false,
                        RegularAppointmentId = appointmentId,
                    });
                    var regularAppointmentPaymentModes = await new RegularAppointmentPaymentModeDao().GetAllAsync(new RegularAppointmentPaymentModeFilter
                    {
                        IncludeDeleted = false,
                        RegularAppointmentId = appointmentId,
                    });
                    return ReservationServiceHelper.BuildAppointmentFromRegular(regularAppointment, regularAppointmentActivities, regularAppointmentLevels, regularAppointmentPaymentModes);
                }

            case AppointmentTypeEnum.Recurring:
                {
                    var recurringAppointment = await FindRecurringAppointmentAsync(appointmentId);
                    var recurringAppointmentActivities = await new RecurringAppointmentActivityDao().GetAllAsync(new RecurringAppointmentActivityFilter
                    {
                        IncludeDeleted = false,
                        RecurringAppointmentId = appointmentId,
                    });
                    var recurringAppointmentLevels = await new RecurringAppointmentLevelDao().GetAllAsync(new RecurringAppointmentLevelFilter
                    {
                        IncludeDeleted = false,
                        RecurringAppointmentId = appointmentId,
                    });
                    var recurringAppointmentPaymentModes = await new RecurringAppointmentPaymentModeDao().GetAllAsync(new RecurringAppointmentPaymentModeFilter
                    {
                        IncludeDeleted = false,
                        RecurringAppointmentId = appointmentId,
                    });
                    var recurringAppointmentExceptions = await new RecurringAppointmentExceptionDao().GetAllAsync(new RecurringAppointmentExceptionFilter
                    {
                        IncludeDeleted = false,
                        RecurringAppointmentId = appointmentId,
                    });
                    return ReservationServiceHelper.BuildAppointmentFromRecurring(recurringAppointment,
                        recurringAppointmentActivities,
                        recurringAppointmentLevels,
                        recurringAppointmentPaymentModes,
                        recurringAppointmentExceptions);
                }

            // Types other than Regular and Recurring are rejected the same way as in
            // FindAppointmentBaseAsync.
            default:
                throw new NotImplementedException($"Unexpected appointmentType '{appointmentType}'");
        }
    }

    /// <summary>
    /// Returns null when the regular appointment is not individual. Otherwise it returns its first
    /// non-deleted reservation, and only one row is requested. Null also comes back when no
    /// reservation exists.
    /// </summary>
    public async Task<ReservationEntity> GetIndividualReservationAsync(Guid regularAppointmentId)
    {
        var regularAppointment = await new RegularAppointmentDao().FindAsync(regularAppointmentId);
        if (!regularAppointment.IsIndividual)
        {
            return null;
        }
        var reservations = await new ReservationDao().GetAllAsync(new ReservationFilter
        {
            IncludeDeleted = false,
            RegularAppointmentIds = new()
            {
                regularAppointmentId
            },
        }, maxResultCount: 1);
        return reservations.FirstOrDefault();
    }

    /// <summary>
    /// Only regular appointments can be individual here; every other type, including Recurring,
    /// returns null instead of throwing.
    /// </summary>
    public async Task<ReservationEntity> GetIndividualReservationAsync(AppointmentTypeEnum appointmentType, Guid appointmentId)
    {
        switch (appointmentType)
        {
            case AppointmentTypeEnum.Regular:
                return await GetIndividualReservationAsync(appointmentId);

            default:
                return null;
        }
    }

    public Task<ResultDto> SaveAppointmentChangeOnlineAsync(AppointmentChangeRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.SaveAppointmentChangeAsync(request));
    }

    public Task<ResultDto<AppointmentInfoDto>> CancelAppointmentOnlineAsync(CancelAppointmentRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.CancelAppointmentAsync(request));
    }

    public Task<ResultDto> UncancelAppointmentOnlineAsync(UncancelAppointmentRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.UncancelAppointmentAsync(request));
    }

    public Task<ResultDto> DeleteAppointmentOnlineAsync(DeleteAppointmentRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        WebServiceReservation.DeleteAppointmentAsync(request));
    }

    public Task<ResultDto> DeleteAllAppointmentsWithoutReservationOnlineAsync(DeleteAllAppointmentsWithoutReservationRequest request)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
            WebServiceReservation.DeleteAllAppointmentsWithoutReservationAsync(request));
    }

    /// <summary>
    /// A null or empty name returns null without querying. Otherwise the newest non-deleted
    /// appointment with that name is returned, as chosen by GetFirstAppointmentAsync.
    /// </summary>
    public async Task<AppointmentBaseEntity> GetLastUsedAppointmentAsync(string appointmentName)
    {
        if (string.IsNullOrEmpty(appointmentName))
        {
            return null;
        }
        var appointmentBaseFilter = new AppointmentBaseFilter
        {
            IncludeDeleted = false,
            Name = appointmentName,
        };
        return await GetFirstAppointmentAsync(appointmentBaseFilter);
    }

    /// <summary>
    /// Finds the newest non-deleted individual appointment, using the same regular-first lookup as
    /// the name search.
    /// </summary>
    public async Task<AppointmentBaseEntity> GetLastUsedIndividualAppointmentAsync()
    {
        var appointmentBaseFilter = new AppointmentBaseFilter
        {
            IncludeDeleted = false,
            IsIndividual = true,
        };
        return await GetFirstAppointmentAsync(appointmentBaseFilter);
    }

    /// <summary>
    /// Asks for the single newest regular appointment by creation date, and queries recurring
    /// series only when none matches. A regular match is therefore returned even if a matching
    /// recurring series was created later.
    /// </summary>
    private async Task<AppointmentBaseEntity> GetFirstAppointmentAsync(AppointmentBaseFilter appointmentBaseFilter)
    {
        var regularAppointmentFilter = new RegularAppointmentFilter(appointmentBaseFilter);
        var regularAppointmentDao = new RegularAppointmentDao();
        var regularAppointments = await regularAppointmentDao.GetAllAsync(regularAppointmentFilter, null, RegularAppointmentSortEnum.CreationDateDesc, maxResultCount: 1);
        var firstRegularAppointment = regularAppointments.FirstOrDefault();
        if (firstRegularAppointment != null)
        {
            return firstRegularAppointment;
        }

        var recurringAppointmentFilter = new RecurringAppointmentFilter(appointmentBaseFilter);
        var recurringAppointmentDao = new RecurringAppointmentDao();
        var recurringAppointments = await recurringAppointmentDao.GetAllAsync(recurringAppointmentFilter, null, RecurringAppointmentSortEnum.CreationDateDesc, maxResultCount: 1);
        return recurringAppointments.FirstOrDefault();
    }
    #endregion // AppointmentBase

    /// <summary>
    /// A null or empty value gives the default resource color; anything else is parsed by
    /// Color.FromArgb as a hex string.
    /// </summary>
    public Color ToScheduleColor(string scheduleColorHex)
    {
        if (!string.IsNullOrEmpty(scheduleColorHex))
        {
            return Color.FromArgb(scheduleColorHex);
        }
        return DefaultAppointmentColor;
    }

    /// <summary>
    /// It takes a set of parameters and returns a request to create a individual appointment.
    /// </summary>
    /// <param name="name">Name of the appointment.</param>
    /// <param name="startDate">Where is the appoint located and what time</param>
    /// <param name="durationInMinutes">What's the duration from start to finish</param>
    /// <param name="locationId">Where's the location (can be null)</param>
    /// <param name="scheduleColorHex">Choosed color</param>
    /// <param name="clientId">ClientId</param>
    /// <param name="dogId">DogId (can be null)</param>
    /// <param name="membershipActivityId">Attached membershipActivityId (can be null)</param>
    /// <param name="costInUnit">Number of unit</param>
    /// <returns></returns>
    public async Task<CreateIndividualAppointmentRequest> GetCreateIndividualAppointmentRequestAsync(string name, DateTime startDate, int durationInMinutes, Guid? locationId, string scheduleColorHex, Guid clientId, Guid? dogId, Guid? membershipActivityId, int costInUnit, decimal? price)
    {
        // The saved account is dereferenced with a null-forgiving operator, so this method assumes
        // an account has already been saved locally.
        var savedAccountEntity = await AccountService.GetSavedAccountEntityAsync();
        // The id is generated on the client and used both for the new appointment entity and for
        // the AppointmentInfoDto in the reservation request, so the two parts of the request refer
        // to the same appointment.
        var regularAppointmentId = Guid.NewGuid();
        var appointmentInfo = new AppointmentInfoDto(AppointmentTypeEnum.Regular, regularAppointmentId, startDate);
        var createClientReservationRequest = new CreateClientReservationRequest(appointmentInfo, clientId, dogId, membershipActivityId, costInUnit, price, ReservationChannelEnum.DogTrainerApp);
        // An individual appointment is closed to every client group: all reservable flags are
        // false, all maximum counts are 0 and no group messages or prices are set. A dog is
        // required exactly when a dogId is given.
        var regularAppointmentEntity = new RegularAppointmentEntity
        {
            Id = regularAppointmentId,
            OrganisationId = savedAccountEntity!.OrganisationId,
            Name = name,
            StartDate = startDate,
            DurationInMinutes = durationInMinutes,
            LocationId = locationId,
            CreationDate = DateTimeOffset.UtcNow,
            IsEnabled = true,
            IsDeleted = false,
            IsCanceled = false,
            CancelationDate = null,
            CancelationMessage = null,
            CancelationUserId = null,
            RecurringAppointmentId = null,
            RecurringAppointmentDate = null,

            IsIndividual = true,
            IsReservableByActiveClients = false,
            IsReservableByInactiveClients = false,
            IsReservableByProspects = false,
            MessageForActiveClients = null,
            MessageForInactiveClients = null,
            MessageForProspects = null,
            PriceForInactiveClients = null,
            PriceForProspects = null,
            IsPriceShownToInactiveClients = false,
            IsPriceShownToProspects = false,
            HourCountBeforeOpeningReservations = null,
            HourCountBeforeClosingReservations = null,
            HourCountBeforePreventingCancelations = null,
            MaxActiveClientCount = 0,
            MaxInactiveClientCount = 0,
            MaxProspectCount = 0,
            IsOutOfQuotaReservationCountPerPerson = false,

            OrganisationImageId = null,
            ScheduleColorHex = scheduleColorHex,
            IsDogRequired = dogId != null,
        };
        // An individual appointment carries no activities, levels or payment modes, so the change
        // request is sent with three empty lists.
        var regularAppointmentActivities = new List<RegularAppointmentActivityDto>();
        var regularAppointmentLevels = new List<RegularAppointmentLevelDto>();
        var regularAppointmentPaymentModes = new List<RegularAppointmentPaymentModeDto>();
        // Combines the client reservation and the new appointment into one request. The entity is
        // converted to its DTO form for sending.
        var request = new CreateIndividualAppointmentRequest(createClientReservationRequest, new RegularAppointmentChangeRequest(
            RegularAppointmentEntity.ConvertToDto(regularAppointmentEntity),
            regularAppointmentActivities,
            regularAppointmentLevels,
            regularAppointmentPaymentModes));

        return request;
    }

    /// <summary>
    /// Finds which occurrences of a series between startDate and endDate fall inside a closure,
    /// then merges them with the series' existing exception dates. AllRecurrenceExceptionDates is
    /// read without a null check, so callers must pass a series where it is set.
    /// </summary>
    public List<DateTime> GetRecurringAppointmentExceptionDatesForClosurePeriods(Appointment recurringAppointment, List<Appointment> regularAppointmentsWithRecurringAppointmentId, List<CountById> reservationCountByRegularAppointmentIds, List<ClosureEntity> closures, DateTime startDate, DateTime endDate)
    {
        if (recurringAppointment == null)
        {
            throw new ArgumentNullException(nameof(recurringAppointment));
        }
        if (recurringAppointment.AppointmentType != AppointmentTypeEnum.Recurring)
        {
            throw new ArgumentException("given appointment should be a recurring appointment.", nameof(recurringAppointment));
        }

        // Occurrence dates keep only their day, and the series' start time of day is added back.
        // For example, a series starting at 18:00 yields each occurrence at 18:00, so closure
        // checks test the actual session time.
        var occurrences = RecurrenceHelperCustom.GetRecurrenceDateCollection(recurringAppointment.RecurrenceRule,
            recurringAppointment.StartDate,
            null, startDate, endDate)
            .Select(exceptionDate => exceptionDate.Date.Add(recurringAppointment.StartDate.TimeOfDay));

        // An occurrence is kept only if a closure contains it, the day is not already an exception
        // date, and no regular appointment of this series has reservations on that day.
        // Occurrences with bookings are therefore never turned into exception dates.
        var exceptionDates = occurrences.Where(occurrenceDate =>
                    closures.Any(closure => closure.Contains(occurrenceDate)) &&
                    !recurringAppointment.AllRecurrenceExceptionDates.Any(exceptionDate => exceptionDate.Date == occurrenceDate.Date) &&
                    !regularAppointmentsWithRecurringAppointmentId.Exists(regularAppointment => HasReservationOnDate(regularAppointment, occurrenceDate, reservationCountByRegularAppointmentIds)))
            .Union(recurringAppointment.AllRecurrenceExceptionDates);
        return exceptionDates.ToList();
    }

    /// <summary>
    /// Both conditions must hold: the regular appointment starts on the same calendar day, and its
    /// id has a count above 0. An id missing from the count list counts as 0.
    /// </summary>
    public bool HasReservationOnDate(Appointment regularAppointment, DateTime occurrenceDate, List<CountById> reservationCountByRegularAppointmentIds)
    {
        if (regularAppointment.StartDate.Date != occurrenceDate.Date)
        {
            return false;
        }
        var count = (reservationCountByRegularAppointmentIds.FirstOrDefault(o => o.Id == regularAppointment.Id)?.Count ?? 0);
        return count > 0;
    }

    /// <summary>
    /// Regular appointments and closures are kept when their start day matches selectedDate.
    /// Recurring view models are checked one at a time below, and the result is ordered by time of
    /// day.
    /// </summary>
    public List<ScheduleAppointmentViewModel> GetAppointmentsAtDate(DateTime selectedDate, IEnumerable<ScheduleAppointmentViewModel> appointments)
    {
        var filteredAppointments = appointments.Where(appointment => (appointment.AppointmentOrClosure.IsAppointment() && appointment.AppointmentOrClosure.AsAppointment().StartDate.Date == selectedDate.Date && appointment.AppointmentOrClosure.AsAppointment().AppointmentType == AppointmentTypeEnum.Regular) || (appointment.AppointmentOrClosure.IsClosure() && appointment.StartTime.Date == selectedDate.Date))
                .ToList();

        // ToList takes a snapshot, so the loop works on a fixed list while filteredAppointments
        // grows.
        foreach (var recurringAppointment in appointments.Where(appointment => appointment.AppointmentOrClosure.IsAppointment() && appointment.AppointmentOrClosure.AsAppointment().AppointmentType == AppointmentTypeEnum.Recurring).ToList())
        {
            // A day listed as an exception date drops the series for that day.
            if (recurringAppointment.AllRecurrenceExceptionDates != null && recurringAppointment.AllRecurrenceExceptionDates.Any(exceptionDate => exceptionDate.Date == selectedDate.Date))
            {
                continue;
            }

            // A regular appointment that belongs to this series and stands in for the selected
            // day's occurrence replaces it. That regular appointment was already kept by the first
            // filter.
            if (appointments.Any(appointment =>
                appointment.RecurrenceId == recurringAppointment.Id &&
                appointment.AppointmentOrClosure.IsAppointment() &&
                appointment.AppointmentOrClosure.AsAppointment().AppointmentType == AppointmentTypeEnum.Regular &&
                appointment.AppointmentOrClosure.AsAppointment().RecurringAppointmentDate?.Date == selectedDate.Date))
            {
                continue;
            }

            // Syncfusion computes occurrences in the window from the selected midnight to the next
            // midnight, using the app's first day of week. The series is added only if one falls
            // on the selected day.
            if (SchedulerRecurrenceManager.GetDateTimeOccurrences(
                    recurringAppointment.RecurrenceRule,
                    recurringAppointment.StartTime,
                    selectedDate.Date,
                    selectedDate.Date.AddDays(1),
                    null,
                    ResourceHelper.FirstDayOfWeek
                ).Any(dateTimeOccurrence => dateTimeOccurrence.Date == selectedDate.Date))
            {
                filteredAppointments.Add(recurringAppointment);
            }
        }

        // Sorting uses only the time of day. For a recurring item, the time comes from the view
        // model's StartTime rather than from the computed occurrence.
        return filteredAppointments.OrderBy(appointment => appointment.StartTime.TimeOfDay).ToList();
    }
}
