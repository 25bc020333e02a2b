/*
 * Counts the clients of one organisation per dog level by joining each client_dog row to its
 * client. It groups on the stored level and returns one labelled point per level, in ascending
 * level order. An optional flag limits the count to enabled or to disabled clients.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Dashboard
{
    public class DogLevelChartDataDao : BaseDao
    {
        public async Task<List<StringNumberPointEntity>> GetDataAsync(DogLevelSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT client_dog.level, COUNT(*) AS client_count");
            sb.AppendLine("FROM client_dog");
            sb.AppendLine("INNER JOIN client ON client.id = client_dog.client_id");
            sb.AppendLine("WHERE client.organisation_id = @organisationId");
            // A null AreClientEnabled leaves this clause out, so clients are counted whatever
            // their enabled state. The parameter is still bound below, which allowNullParameter
            // permits.
            if (parameter.AreClientEnabled != null)
            {
                sb.AppendLine("AND client.enabled = @areClientEnabled");
            }
            sb.AppendLine("GROUP BY client_dog.level");
            sb.AppendLine("ORDER BY client_dog.level");
            sb.AppendLine("");

            using var connector = await CreateConnectorAsync();
            return await connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@areClientEnabled", parameter.AreClientEnabled, allowNullParameter: true)
                .SetCommandText(sb.ToString())
                .ExecuteReaderAsync(reader => new StringNumberPointEntity(reader.GetInt32(0).GetLabel(), reader.GetInt32(1)));
        }
    }
}
