/*
 * Builds SQLite expression strings that turn tick-count columns into day, week or month buckets by
 * converting ticks to a datetime, applying date modifiers, then converting back to ticks.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

namespace Lanrobex.App.Database.Dashboard;

//https://sqlite.org/lang_datefunc.html
public class DashboardDaoBase
{
    public readonly ISQLiteAsyncConnectionSecure Connection;

    public DashboardDaoBase()
    {
        Connection = TinyIoC.IoC.Resolve<ISQLiteAsyncConnectionSecure>();
    }

    public string ToDateField(string field)
    {
        return DateTimeToTickExpression($"date({TickToDateTimeExpression(field)})");
    }

    public string ToStartWeekDateField(string field)
    {
        // 'weekday 0' moves forward to the next Sunday, or stays put on a Sunday, and '-6 day'
        // steps back to that week's Monday; a Wednesday maps to the Monday two days earlier.
        return DateTimeToTickExpression($"date({TickToDateTimeExpression(field)}, 'weekday 0', '-6 day')");
    }
    
    public string ToStartMonthDateField(string field)
    {
        return DateTimeToTickExpression($"date({TickToDateTimeExpression(field)}, 'start of month')");
    }

    public string TickToDateTimeExpression(string tickExpression)
    {
        // Dividing ticks by 10000000 gives seconds, and subtracting 62135596800 shifts them to the
        // epoch that 'unixepoch' expects; DateTimeToTickExpression reverses both steps.
        return $"datetime({tickExpression}/10000000 - 62135596800, 'unixepoch')";
    }

    public string DateTimeToTickExpression(string dateTimeExpression)
    {
        return $"(({@"strftime('%s', " + dateTimeExpression + ")"} + 62135596800) * 10000000)";
    }
}
