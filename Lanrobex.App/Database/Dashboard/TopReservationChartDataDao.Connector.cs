/*
 * Ranks the clients of an organisation by their number of presences between a start and an end
 * date, highest count first, optionally capped at MaxRankCount rows. The opening join and filter
 * text comes from AppendJoins. The presence type and cancellation values bound below feed that
 * text, since the lines written here do not use them.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Database.Dashboard
{
    public class TopReservationChartDataDao : BaseDao
    {
        public async Task<List<TopReservationEntity>> GetDataAsync(TopReservationSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT client.id, client.first_name, client.last_name, COUNT(*) AS reservation_count");
            AppendJoins(sb, parameter, true);
            sb.AppendLine("AND presence.start_date_time >= @startDate");
            sb.AppendLine("AND presence.start_date_time <= @endDate");
            sb.AppendLine("GROUP BY client.id");
            sb.AppendLine("ORDER BY reservation_count DESC");
            // A MaxRankCount of 0 leaves LIMIT out, and the @maxRankCount parameter is then not
            // bound either, which keeps the SQL text and its parameters in step.
            sb.AppendLine($"{(parameter.MaxRankCount == 0 ? "" : " LIMIT @maxRankCount")};");

            using var connector = await CreateConnectorAsync();
            connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@startDate", parameter.StartDate)
                .AddParameter("@endDate", parameter.EndDate)
                .AddParameter("@existingPresenceType", (int)Domain.Enum.PresenceTypeEnum.Existing)
                .AddParameter("@extraPresenceType", (int)Domain.Enum.PresenceTypeEnum.Extra)
                .AddParameter("@cancelledFlag", (int)Domain.Enum.PresenceFlagEnum.Cancelled)
                .SetCommandText(sb.ToString());

            if (parameter.MaxRankCount != 0)
            {
                connector.Command.AddParameter("@maxRankCount", parameter.MaxRankCount);
            }

            // The constructor takes the count from column 3 first, ahead of the id and names in
            // columns 0 to 2.
            return await connector.Command.ExecuteReaderAsync(reader => new TopReservationEntity
            (
                reader.GetInt32(3),
                reader.GetGuid(0),
                reader.GetString(1),
                reader.GetString(2)
            ));
        }
    }
}
