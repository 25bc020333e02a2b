/*
 * Pairs a required chart series with a required list of expiring membership entities; both
 * arguments reject null.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Services.Dashboard.Datas;

public class ExpiringMembershipChartData(List<StringNumberPoint> serie, List<ExpiringMembershipEntity> details)
{
    public List<StringNumberPoint> Serie { get; } = serie ?? throw new ArgumentNullException(nameof(serie));
    public List<ExpiringMembershipEntity> Details { get; } = details ?? throw new ArgumentNullException(nameof(details));
}
