/*
 * Counts the memberships of one organisation that start on or after a start date, optionally up to
 * an end date, per day, week, month or year. Only rows whose end_date_forced equals
 * WithoutForcedEndDate are kept. Each group key is an SQLite strftime string that
 * ConvertToDateTime turns back into the period start date. The result holds one date-and-count
 * point per period that has at least one membership.
 */
using System.Text;
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Dashboard
{
    public class NewMembershipChartDataDao : BaseDao
    {
        public async Task<List<DateNumberPointEntity>> GetDataAsync(NewMembershipSerieParameter parameter)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT strftime(@dateIntervalDateTimeFormat, client_membership.start_date), COUNT(*)");
            sb.AppendLine("FROM client_membership");
            sb.AppendLine("INNER JOIN client ON client.id = client_membership.client_id");
            sb.AppendLine("INNER JOIN membership ON membership.id = client_membership.membership_id");
            sb.AppendLine("WHERE membership.organisation_id = @organisationId");
            sb.AppendLine("AND client_membership.start_date >= @startDate");
            if (parameter.EndDate.HasValue)
            {
                sb.AppendLine("AND client_membership.start_date <= @endDate");
            }
            // The enum is bound as its integer value, so the column is compared with that number.
            sb.AppendLine("AND client_membership.end_date_forced = @withoutForcedEndDateType");
            sb.AppendLine("GROUP BY strftime(@dateIntervalDateTimeFormat, client_membership.start_date)");
            sb.AppendLine("ORDER BY client_membership.start_date;");

            // Unlike the presence-based charts, this one also accepts Year, formatted as %Y. For
            // example, a start date of 2024-03-15 groups under 2024 for Year and under 2024-03 for
            // Month.
            var dateIntervalDateTimeFormat = parameter.DateIntervalEnum switch
            {
                DateIntervalEnum.Day => "%Y-%m-%d",
                DateIntervalEnum.Week => "%Y-W%W",
                DateIntervalEnum.Month => "%Y-%m",
                DateIntervalEnum.Year => "%Y",
                _ => throw new ArgumentException(parameter.DateIntervalEnum.ToString(), nameof(parameter.DateIntervalEnum)),
            };

            using var connector = await CreateConnectorAsync();
            return await connector.Command
                .AddParameter("@organisationId", parameter.OrganisationId)
                .AddParameter("@startDate", parameter.StartDate)
                .AddParameter("@endDate", parameter.EndDate, allowNullParameter: true)
                .AddParameter("@dateIntervalDateTimeFormat", dateIntervalDateTimeFormat)
                .AddParameter("@withoutForcedEndDateType", (int)MembershipEndDateForcedType.WithoutForcedEndDate)
                .SetCommandText(sb.ToString())
                .ExecuteReaderAsync(reader => new DateNumberPointEntity(ConvertToDateTime(reader.GetString(0), parameter.DateIntervalEnum), reader.GetInt32(1)));
        }
    }
}
