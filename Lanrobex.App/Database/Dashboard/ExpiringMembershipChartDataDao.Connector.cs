/*
 * Lists the client memberships of one organisation that are close to running out, either by end
 * date or by remaining units, together with the membership and client they belong to. The WHERE
 * clause is built line by line from the optional bounds in the parameter. Each bound is then bound
 * as a possibly null SQL parameter, and each row becomes an ExpiringMembershipEntity.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Dashboard
{
    public class ExpiringMembershipChartDataDao : BaseDao
    {
        public async Task<List<ExpiringMembershipEntity>> GetDataAsync(ExpiringMembershipSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT client_membership.end_date, client_membership.remaining_unit_count, membership.id, membership.name, client.id, client.first_name, client.last_name");
            sb.AppendLine("FROM client_membership");
            sb.AppendLine("INNER JOIN client ON client.id = client_membership.client_id");
            sb.AppendLine("INNER JOIN membership ON membership.id = client_membership.membership_id");
            sb.AppendLine("WHERE membership.organisation_id = @organisationId");
            // The filter is two parenthesised groups. One covers rows that have an end date,
            // narrowed by the optional date bounds. The other covers rows that have a remaining
            // unit count, narrowed by the optional maximum.
            sb.AppendLine("AND (");
            sb.AppendLine("    (");
            sb.AppendLine("        client_membership.end_date IS NOT NULL");
            if (parameter.MinEndDate != null)
            {
                sb.AppendLine($"        {(parameter.MaxEndDate != null ? "AND" : "OR")} client_membership.end_date >= @minEndDate");
            }
            if (parameter.MaxEndDate != null)
            {
                sb.AppendLine("        AND client_membership.end_date <= @maxEndDate");
            }
            sb.AppendLine("    )");
            sb.AppendLine($"    {(parameter.MaxRemainingUnitCount != null ? "OR" : "")}");
            sb.AppendLine("    (");
            sb.AppendLine("        client_membership.remaining_unit_count IS NOT NULL");
            if (parameter.MaxRemainingUnitCount != null)
            {
                sb.AppendLine("        AND client_membership.remaining_unit_count <= @maxRemainingUnitCount");
            }
            sb.AppendLine("    )");
            sb.AppendLine($")");
            // Rows are ordered by end date first, so the soonest end dates come together; the
            // remaining unit count only breaks ties between equal end dates.
            sb.AppendLine("ORDER BY client_membership.end_date, client_membership.remaining_unit_count;");

            using var connector = await CreateConnectorAsync();
            return await connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@maxRemainingUnitCount", parameter.MaxRemainingUnitCount, allowNullParameter: true)
                .AddParameter("@minEndDate", parameter.MinEndDate, allowNullParameter: true)
                .AddParameter("@maxEndDate", parameter.MaxEndDate, allowNullParameter: true)
                .SetCommandText(sb.ToString())
                .ExecuteReaderAsync(reader => new ExpiringMembershipEntity
                (
                    reader.IsNull(0) ? null : reader.GetDateTime(0),
                    reader.IsNull(1) ? null : reader.GetInt32(1),
                    reader.GetGuid(2),
                    reader.GetString(3),
                    reader.GetGuid(4),
                    reader.GetString(5),
                    reader.GetString(6)
                ));
        }
    }
}
