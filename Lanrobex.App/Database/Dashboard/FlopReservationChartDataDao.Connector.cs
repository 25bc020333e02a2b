/*
 * For each client of an organisation with at least one presence between the start and end dates,
 * returns that client's latest presence time, newest first, optionally capped at MaxRankCount
 * rows. The FROM, JOIN and opening filter text comes from AppendJoins. The presence type and
 * cancellation values bound below are not used in the lines written here, so they serve the text
 * AppendJoins adds.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Dashboard
{
    public class FlopReservationChartDataDao : BaseDao
    {
        public async Task<List<FlopReservationEntity>> GetDataAsync(FlopReservationSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT client.id, client.first_name, client.last_name, MAX(presence.start_date_time) AS last_presence");
            AppendJoins(sb, parameter, true);
            sb.AppendLine("AND presence.start_date_time >= @startDate");
            sb.AppendLine("AND presence.start_date_time <= @endDate");
            sb.AppendLine("GROUP BY client.id");
            sb.AppendLine("ORDER BY last_presence DESC");
            // A MaxRankCount of 0 means no limit: the LIMIT clause is left out, and the matching
            // @maxRankCount parameter is only added when the clause is present.
            sb.AppendLine($"{(parameter.MaxRankCount == 0 ? "" : " LIMIT @maxRankCount")};");

            using var connector = await CreateConnectorAsync();
            connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@startDate", parameter.StartDate)
                .AddParameter("@endDate", parameter.EndDate)
                .AddParameter("@existingPresenceType", (int)PresenceTypeEnum.Existing)
                .AddParameter("@extraPresenceType", (int)PresenceTypeEnum.Extra)
                .AddParameter("@cancelledFlag", (int)PresenceFlagEnum.Cancelled)
                .SetCommandText(sb.ToString());

            if (parameter.MaxRankCount != 0)
            {
                connector.Command.AddParameter("@maxRankCount", parameter.MaxRankCount);
            }

            // Column 3 is MAX(start_date_time), the client's latest presence within the range.
            return await connector.Command.ExecuteReaderAsync(reader => new FlopReservationEntity
            (
                reader.GetGuid(0),
                reader.GetString(1),
                reader.GetString(2),
                reader.GetDateTime(3)
            ));
        }
    }
}
