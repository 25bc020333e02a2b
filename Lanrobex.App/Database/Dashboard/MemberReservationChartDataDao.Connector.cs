/*
 * Returns one row per client and period in which that client has at least one presence from the
 * start date onward, optionally up to an end date, for one organisation. Periods are formed by
 * formatting start_date_time with an SQLite strftime pattern chosen from the day, week or month
 * interval. Each period key is passed with the interval to ConvertToDateTime to get back a date.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Dashboard
{
    public class MemberReservationChartDataDao : BaseDao
    {
        public async Task<List<ClientWithReservationEntity>> GetClientsWithReservationAsync(MemberReservationSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT strftime(@dateIntervalDateTimeFormat, presence.start_date_time), client.id");
            AppendJoins(sb, parameter, false);
            sb.AppendLine("AND presence.start_date_time >= @startDate");
            if (parameter.EndDate.HasValue)
            {
                sb.AppendLine("AND presence.start_date_time <= @endDate");
            }
            // Grouping on both the period key and client.id makes each client appear once per
            // period, so counting the rows for a period counts distinct clients.
            sb.AppendLine("GROUP BY strftime(@dateIntervalDateTimeFormat, presence.start_date_time), client.id");
            sb.AppendLine("ORDER BY presence.start_date_time, client.id;");

            // Example: 2024-03-15 becomes 2024-03-15 for Day, 2024-W11 for Week (Monday-based week
            // number) and 2024-03 for Month. Any other interval, Year included, throws.
            var dateIntervalDateTimeFormat = parameter.DateIntervalEnum switch
            {
                DateIntervalEnum.Day => "%Y-%m-%d",
                DateIntervalEnum.Week => "%Y-W%W",
                DateIntervalEnum.Month => "%Y-%m",
                _ => throw new ArgumentException(parameter.DateIntervalEnum.ToString(), nameof(parameter.DateIntervalEnum)),
            };

            using var connector = await CreateConnectorAsync();
            return await connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@startDate", parameter.StartDate)
                .AddParameter("@endDate", parameter.EndDate, allowNullParameter: true)
                .AddParameter("@dateIntervalDateTimeFormat", dateIntervalDateTimeFormat)
                .AddParameter("@existingPresenceType", (int)PresenceTypeEnum.Existing)
                .AddParameter("@extraPresenceType", (int)PresenceTypeEnum.Extra)
                .AddParameter("@cancelledFlag", (int)PresenceFlagEnum.Cancelled)
                .SetCommandText(sb.ToString())
                .ExecuteReaderAsync(reader => new ClientWithReservationEntity(ConvertToDateTime(reader.GetString(0), parameter.DateIntervalEnum), reader.GetGuid(1)));
        }
    }
}
