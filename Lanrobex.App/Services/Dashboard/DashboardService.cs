/*
 * Builds the data for the dashboard charts of one organisation. Most methods create the matching
 * DAO, turn the chart parameter into a serie parameter, run the query and shape the rows. Time
 * series are padded with zero points across a shared date range. Rankings are grouped or given
 * display names. Membership charts combine validity records from MembershipDao with lookups of
 * each membership and client. Public helpers give the default chart start, the axis date format
 * and the initial zoom window for an interval.
 */
using System.Collections.Immutable;
using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.Database.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Database.Dashboard;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.Services.Dashboard
{
    public class DashboardService : IDashboardService
    {
        public async Task<ReservationChartData> CalculateReservationChartAsync(ReservationChartParameter parameter)
        {
            var dao = new ReservationChartDataDao();
            // Two queries run with the same range and interval, differing only in isCanceled,
            // giving an active and a not-active series.
            var serieActiveParameter = new ReservationSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, parameter.DateIntervalEnum, isCanceled: false);
            var serieActiveData = await dao.GetDataAsync(serieActiveParameter);
            var serieNotActiveParameter = new ReservationSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, parameter.DateIntervalEnum, isCanceled: true);
            var serieNotActiveData = await dao.GetDataAsync(serieNotActiveParameter);
            // Both series are padded over their combined range so their points line up. Example
            // with Day: active has the 1st and 3rd, not-active only the 2nd. The range is the 1st
            // to the 3rd, so active gains a zero on the 2nd and not-active gains zeros on the 1st
            // and 3rd.
            var (minDate, maxDate) = GetMinMaxPeriodStartDates(serieActiveData, serieNotActiveData);
            AddZerosToSerie(serieActiveData, minDate, maxDate, parameter.DateIntervalEnum);
            AddZerosToSerie(serieNotActiveData, minDate, maxDate, parameter.DateIntervalEnum);
            return new ReservationChartData(ConvertToDateNumberPoints(serieActiveData), ConvertToDateNumberPoints(serieNotActiveData), minDate, maxDate);
        }

        public async Task<NewMembershipChartData> CalculateNewMembershipChartAsync(NewMembershipChartParameter parameter)
        {
            var dao = new NewMembershipChartDataDao();
            var serieParameter = new NewMembershipSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, parameter.DateIntervalEnum);
            var serieData = await dao.GetDataAsync(serieParameter);
            // A single series still goes through the range helper. When it is empty both dates are
            // null and the padding step leaves it unchanged.
            var (minDate, maxDate) = GetMinMaxPeriodStartDates(serieData);
            AddZerosToSerie(serieData, minDate, maxDate, parameter.DateIntervalEnum);
            return new NewMembershipChartData(ConvertToDateNumberPoints(serieData), minDate, maxDate);
        }

        public async Task<MemberReservationChartData> CalculateMemberReservationChartAsync(MemberReservationChartParameter parameter)
        {
            // Checked first because the loop below walks from StartDate up to EndDate.
            if (parameter.StartDate > parameter.EndDate)
            {
                throw new ArgumentException($"{nameof(parameter.EndDate)} should be greater by end date.", nameof(parameter.EndDate));
            }

            var membershipDao = new MembershipDao();
            var dao = new MemberReservationChartDataDao();
            var serieParameterActive = new MemberReservationSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, parameter.DateIntervalEnum);
            // All membership validities of the organisation are loaded at once and then filtered
            // in memory for each interval.
            var membershipValidities = await membershipDao.CalculateAllMembershipValiditiesAsync(serieParameterActive.OrganisationId);
            var clientsWithReservation = await dao.GetClientsWithReservationAsync(serieParameterActive);

            var activeMemberReservations = new List<DateNumberPoint>();
            var nonActiveMemberReservations = new List<DateNumberPoint>();
            // The loop starts at the beginning of the interval that contains StartDate and runs
            // while that start is before EndDate. Example with Month: StartDate 2024-03-15 and
            // EndDate 2024-05-10 give intervals starting on 2024-03-01, 2024-04-01 and 2024-05-01.
            var currentDateStart = GetStartIntervalDate(parameter.StartDate, parameter.DateIntervalEnum);
            while (currentDateStart < parameter.EndDate)
            {
                var currentDateEnd = currentDateStart.AddInterval(parameter.DateIntervalEnum);
                var activeClientIdsDuringInterval = clientsWithReservation
                    .Where(clientWithReservation => clientWithReservation.PeriodStartDate == currentDateStart)
                    .Select(clientWithReservation => clientWithReservation.ClientId);
                // The DAO groups rows by period and client, so counting the rows with this period
                // start counts the distinct clients who made a reservation in it.
                activeMemberReservations.Add(new DateNumberPoint(currentDateStart, currentDateStart, clientsWithReservation.Count(o => o.PeriodStartDate == currentDateStart)));

                // A membership overlaps the interval when it starts before the interval end and
                // either has no actual end date or ends on or after the interval start. Clients
                // with such a membership but no reservation in the interval are counted once,
                // through Distinct.
                var otherClientIdsDuringInterval = membershipValidities
                    .Where(membershipValidity =>
                        membershipValidity.MembershipStartDate < currentDateEnd
                        && (membershipValidity.MembershipActualEndDate == null || membershipValidity.MembershipActualEndDate >= currentDateStart)
                        && !activeClientIdsDuringInterval.Any(clientId => clientId == membershipValidity.ClientId))
                    .Select(validity => validity.ClientId)
                    .Distinct();
                nonActiveMemberReservations.Add(new DateNumberPoint(currentDateStart, currentDateStart, otherClientIdsDuringInterval.Count()));

                currentDateStart = currentDateEnd;
            }
            // The chart bounds are the requested dates, not the aligned interval starts.
            return new MemberReservationChartData(activeMemberReservations, nonActiveMemberReservations, parameter.StartDate, parameter.EndDate);
        }

        public async Task<ExpiringMembershipChartData> CalculateExpiringMembershipChartAsync(ExpiringMembershipChartParameter parameter)
        {
            var dao = new ExpiringMembershipChartDataDao();
            var serieParameter = new ExpiringMembershipSerieParameter(parameter.OrganisationId, parameter.MembershipMaxRemainingUnitCount, parameter.MembershipMinEndDate, parameter.MembershipMaxEndDate);
            var serieData = await dao.GetDataAsync(serieParameter);
            // The two summary points count the detail rows that have an end date and the rows that
            // have a remaining unit count; a row carrying both is counted in both. A
            // MaxDetailCount of 0 returns every row; otherwise only the first rows are kept, in
            // the query's order.
            return new ExpiringMembershipChartData(new List<StringNumberPoint>
            {
                new StringNumberPoint(Resources_Strings.Dashboard_ExpiringMembership_SerieLabelRemainingDayCount, serieData.Where(o => o.MembershipEndDate != null).Count()),
                new StringNumberPoint(Resources_Strings.Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount, serieData.Where(o => o.MembershipRemainingUnitCount != null).Count())
            },
            parameter.MaxDetailCount == 0 ? serieData : serieData.Take(parameter.MaxDetailCount).ToList());
        }

        public async Task<ExpiredMembershipChartData> CalculateExpiredMembershipChartAsync(ExpiredMembershipChartParameter parameter)
        {
            var membershipDao = new MembershipDao();
            var clientDao = new ClientDao();
            var membershipValidities = await membershipDao.CalculateAllMembershipValiditiesAsync(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, true, parameter.MaxDetailCount);

            var expiredMemberships = new List<ExpiredMembershipData>();
            // Only validities with an actual end date are kept, earliest end first; the ! on the
            // sort key relies on that filter.
            foreach (var expiredCalcMembership in membershipValidities.Where(calc => calc.MembershipActualEndDate != null).OrderBy(calc => calc.MembershipActualEndDate!))
            {
                // The membership and the client are loaded one by one for each expired entry, so
                // each row costs two lookups.
                var membership = await membershipDao.FindAsync(expiredCalcMembership.MembershipId);
                var client = await clientDao.FindAsync(expiredCalcMembership.ClientId);
                // The first flag is true when a planned end date exists and falls on or before the
                // actual end. The second is true when all units were used up. Both can be true for
                // one entry.
                expiredMemberships.Add(new ExpiredMembershipData(
                    expiredCalcMembership.MembershipId,
                    membership.Name,
                    client.Id,
                    DisplayHelper.GetFullName(client.FirstName, client.LastName, typeEnum: DisplayHelper.FullNameTypeEnum.FirstNameLastName),
                    expiredCalcMembership.MembershipActualEndDate!.Value,
                    expiredCalcMembership.MembershipEndDate != null && expiredCalcMembership.MembershipEndDate <= expiredCalcMembership.MembershipActualEndDate,
                    expiredCalcMembership.AllUnitsUsedEndDate != null));
            }
            return new ExpiredMembershipChartData(expiredMemberships);
        }

        public async Task<TopReservationChartData> CalculateTopReservationChartAsync(TopReservationChartParameter parameter)
        {
            var dao = new TopReservationChartDataDao();
            var serieParameter = new TopReservationSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.EndDate, parameter.MaxRankCount);
            var serieData = await dao.GetDataAsync(serieParameter);
            var serie = new List<TopReservationData>();
            // Medals follow the count groups, not the clients: tied clients share a medal, and the
            // next distinct count gets the next medal. Example: counts 12, 12 and 9 give Gold to
            // both clients with 12 and the medal after Gold to the client with 9.
            var nextMedal = MedalEnum.Gold;
            foreach (var topReservationEntities in serieData.GroupBy(topReservation => topReservation.ReservationCount).OrderByDescending(topReservation => topReservation.Key))
            {
                var reservationCount = topReservationEntities.Key;
                // Names are sorted alphabetically, while the client ids keep the order in which
                // the query returned them.
                serie.Add(new TopReservationData(nextMedal,
                    topReservationEntities.Select(topReservation => DisplayHelper.GetFullName(topReservation.ClientFirstName, topReservation.ClientLastName, typeEnum: DisplayHelper.FullNameTypeEnum.FirstNameLastName)).OrderBy(fullName => fullName).ToList(),
                    topReservationEntities.Select(topReservation => topReservation.ClientId).ToList(),
                    reservationCount));
                nextMedal = nextMedal.Next();
            }
            return new TopReservationChartData(serie);
        }

        public async Task<FlopReservationChartData> CalculateFlopReservationChartAsync(FlopReservationChartParameter parameter)
        {
            var dao = new FlopReservationChartDataDao();
            // Today is passed as the end of the range.
            var serieParameter = new FlopReservationSerieParameter(parameter.OrganisationId, parameter.StartDate, parameter.Today, parameter.MaxRankCount);
            var serieData = await dao.GetDataAsync(serieParameter);
            // Days since the last presence compare calendar dates only. Today 2024-05-10 14:00 and
            // a last presence on 2024-05-07 09:00 give 3. Rows keep the DAO's newest-first order.
            return new FlopReservationChartData(serieData.Select(entity =>
                new FlopReservationData(
                    entity.ClientId,
                    DisplayHelper.GetFullName(entity.ClientFirstName, entity.ClientLastName, typeEnum: DisplayHelper.FullNameTypeEnum.FirstNameLastName), 
                    (int)(parameter.Today.Date - entity.LastPresenceDate.Date).TotalDays)).ToList());
        }

        public async Task<ClientTypeChartData> CalculateClientTypeChartAsync(ClientTypeChartParameter parameter)
        {
            var dao = new MembershipDao();
            // Leaving disabled clients out maps to true; including them maps to null, which is
            // passed on as it is.
            var isClientEnabled = (bool?)(!parameter.IncludeDisabled ? true : null);
            var serie = new List<StringNumberPoint>();
            // Statuses are ordered NoMembership, Ongoing, Suspended, Completed. The ordering is
            // deferred, so an enum value without a rank throws only when the loop below enumerates
            // it.
            var serieMembershipStatusWithoutNotAssociated = Enum.GetValues(typeof(MembershipStatusEnum))
                    .Cast<MembershipStatusEnum>()
                    .OrderBy(status => status switch 
                    {
                        MembershipStatusEnum.NoMembership => 1,
                        MembershipStatusEnum.Ongoing => 2,
                        MembershipStatusEnum.Suspended => 3,
                        MembershipStatusEnum.Completed => 4,
                        _ => throw new NotImplementedException($"Unexpeted membershipStatus '{status}'")
                    });
            foreach (var membershipStatus in serieMembershipStatusWithoutNotAssociated)
            {
                var count = await dao.CalculateClientCountByMembershipStatusAsync(membershipStatus, isClientEnabled);
                serie.Add(new StringNumberPoint(membershipStatus.GetLabel(), count));
            }
            return new ClientTypeChartData(serie);
        }

        public async Task<DogLevelChartData> CalculateDogLevelChartAsync(DogLevelChartParameter parameter)
        {
            var dao = new DogLevelChartDataDao();
            // Same mapping as the client type chart: true keeps only enabled clients, and null
            // makes the DAO drop the enabled clause.
            var serieParameter = new DogLevelSerieParameter(parameter.OrganisationId, !parameter.IncludeDisabled ? true : null);
            var serieData = await dao.GetDataAsync(serieParameter);
            return new DogLevelChartData(serieData.Select(entity => new StringNumberPoint(entity.Category, entity.Count)).ToList());
        }

        /// <summary>
        /// Maps a date to the start of its interval: midnight for Day, the result of
        /// FirstDateOfWeekISO8601 for Week, and the first of the month for Month. Year and any
        /// other value throw.
        /// </summary>
        private DateTime GetStartIntervalDate(DateTime date, DateIntervalEnum interval)
        {
            switch (interval)
            {
                case DateIntervalEnum.Day: return date.Date;
                case DateIntervalEnum.Week: return date.FirstDateOfWeekISO8601();
                case DateIntervalEnum.Month: return new DateTime(date.Year, date.Month, 1);
                default: throw new NotImplementedException($"Unexpected interval '{interval}'");
            }
        }

        /// <summary>
        /// Passes null through, so an absent series stays absent.
        /// </summary>
        private List<DateNumberPoint>? ConvertToDateNumberPoints(List<DateNumberPointEntity>? serie)
        {
            if (serie == null)
            {
                return null;
            }
            return serie.Select(point => DateNumberPoint.Convert(point)).ToList();
        }

        /// <summary>
        /// Splits a series for a current-versus-previous comparison. Points on or after
        /// currentStartDate form the current series. When shouldCalculateSerieOffset is set, each
        /// point dated before the last point's date is copied into the previous series, paired with
        /// its date moved forward one interval. Example with Month: points Jan, Feb and Mar with
        /// currentStartDate Mar give current [Mar] and previous [Jan at Feb, Feb at Mar]. An empty
        /// series gives two empty lists.
        /// </summary>
        private (List<DateNumberPoint>, List<DateNumberPoint>) ExtractCurrentAndPreviousSeries(List<DateNumberPointEntity> serie, DateTime currentStartDate, DateIntervalEnum dateInterval, bool shouldCalculateSerieOffset)
        {
            var currentSerie = new List<DateNumberPoint>();
            var previousSerie = new List<DateNumberPoint>();
            var endDate = serie.LastOrDefault()?.PeriodStartDate;
            foreach (var point in serie)
            {
                if (point.PeriodStartDate >= currentStartDate)
                {
                    currentSerie.Add(DateNumberPoint.Convert(point));
                }
                if (shouldCalculateSerieOffset && endDate != null && point.PeriodStartDate < endDate)
                {
                    previousSerie.Add(DateNumberPoint.Convert(point, point.PeriodStartDate.AddInterval(dateInterval)));
                }
            }
            return (currentSerie, previousSerie);
        }

        /// <summary>
        /// Changes the list in place. Each interval step from minDate to maxDate inclusive that has
        /// no point gets a zero point, then the list is sorted by period start. Null bounds leave
        /// the series untouched. The steps only match existing points when minDate lies on the same
        /// interval grid as the series dates.
        /// </summary>
        private void AddZerosToSerie(List<DateNumberPointEntity> serie, DateTime? minDate, DateTime? maxDate, DateIntervalEnum dateInterval)
        {
            if (minDate == null || maxDate == null)
            {
                return;
            }

            var pointerDate = minDate.Value;
            var existingDates = serie
                .Select(point => point.PeriodStartDate)
                .ToImmutableHashSet();
            while (pointerDate <= maxDate)
            {
                if (!existingDates.Contains(pointerDate))
                {
                    serie.Add(new DateNumberPointEntity(pointerDate, 0));
                }
                pointerDate = pointerDate.AddInterval(dateInterval);
            }
            Comparison<DateNumberPointEntity> comparison = (i1, i2) => i1.PeriodStartDate.CompareTo(i2.PeriodStartDate);
            serie.Sort(comparison);
        }

        /// <summary>
        /// Returns the earliest and the latest period start across all the given series, skipping
        /// null or empty ones. If no series has points, both values are null.
        /// </summary>
        private (DateTime?, DateTime?) GetMinMaxPeriodStartDates(params List<DateNumberPointEntity>?[] series)
        {
            DateTime? minPeriodStartDate = null;
            DateTime? maxPeriodStartDate = null;
            foreach (var serie in series)
            {
                if (serie != null && serie.Any())
                {
                    var serieMinPeriodStartDate = serie.Min(point => point.PeriodStartDate);
                    var serieMaxPeriodStartDate = serie.Max(point => point.PeriodStartDate);
                    if (minPeriodStartDate == null || minPeriodStartDate.Value > serieMinPeriodStartDate)
                    {
                        minPeriodStartDate = serieMinPeriodStartDate;
                    }
                    if (maxPeriodStartDate == null || maxPeriodStartDate.Value < serieMaxPeriodStartDate)
                    {
                        maxPeriodStartDate = serieMaxPeriodStartDate;
                    }
                }
            }
            return (minPeriodStartDate, maxPeriodStartDate);
        }

        /// <summary>
        /// The default chart start is one year before today, moved back to the start of its
        /// interval. Example: today 2024-06-20 gives 2023-06-20 for Day and 2023-06-01 for Month.
        /// For Week it gives the date FirstDateOfWeekISO8601 returns for that year and ISO week
        /// number.
        /// </summary>
        public DateTime GetChartStartDate(DateIntervalEnum dateInterval)
        {
            var oneYearAgo = DateTime.Today.AddYears(-1);
            switch (dateInterval)
            {
                case DateIntervalEnum.Day: return oneYearAgo;
                case DateIntervalEnum.Week: return DateTimeExtensions.FirstDateOfWeekISO8601(oneYearAgo.Year, oneYearAgo.GetIso8601WeekOfYear());
                case DateIntervalEnum.Month: return new DateTime(oneYearAgo.Year, oneYearAgo.Month, 1);
                default: throw new NotImplementedException($"Unexpected dateInterval '{dateInterval}'");
            }
        }

        /// <summary>
        /// Returns .NET custom date format strings for axis labels. Day and Week share
        /// day-and-month labels, while Month shows month and year, such as Jun 2024.
        /// </summary>
        public string GetDateTimeFormat(DateIntervalEnum dateInterval)
        {
            switch (dateInterval)
            {
                case DateIntervalEnum.Day: return "dd MMM";
                case DateIntervalEnum.Week: return "dd MMM";
                case DateIntervalEnum.Month: return "MMM yyyy";
                default: throw new NotImplementedException($"Unexpected dateInterval '{dateInterval}'");
            }
        }

        /// <summary>
        /// Computes the initial visible window. It ends at maxDate, or at today when maxDate is
        /// null, and starts 7 days, 3 months or 1 year earlier depending on the interval.
        /// </summary>
        public (DateTime?, DateTime?) GetZoomDates(DateIntervalEnum dateInterval, DateTime? minDate, DateTime? maxDate)
        {
            DateTime? zoomMinDate;
            DateTime? zoomMaxDate;
            switch (dateInterval)
            {
                case DateIntervalEnum.Day:
                    zoomMinDate = (maxDate ?? DateTime.Today).AddDays(-7);
                    zoomMaxDate = maxDate ?? DateTime.Today;
                    break;
                case DateIntervalEnum.Week:
                    zoomMinDate = (maxDate ?? DateTime.Today).AddMonths(-3);
                    zoomMaxDate = maxDate ?? DateTime.Today;
                    break;
                case DateIntervalEnum.Month:
                    zoomMinDate = (maxDate ?? DateTime.Today).AddYears(-1);
                    zoomMaxDate = maxDate ?? DateTime.Today;
                    break;
                default:
                    throw new NotImplementedException($"Unexpected dateInterval '{dateInterval}'");
            }
            // The start is clamped to minDate so the window never begins before the data. Example
            // with Week: maxDate 2024-06-10 gives 2024-03-10, which becomes 2024-05-01 when
            // minDate is 2024-05-01.
            if ((zoomMinDate != null) && (minDate != null) && (zoomMinDate < minDate))
            {
                zoomMinDate = minDate;
            }
            return (zoomMinDate, zoomMaxDate);
        }
    }
}
