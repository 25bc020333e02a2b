namespace Lanrobex.App.Helpers;

public static class EnumHelper
{
    /// <summary>
    /// The days of the week, starting with the first day of the week of the current culture.
    /// </summary>
    public static List<DayOfWeek> GetDayOfWeeksSorted()
    {
        int firstDay = (int)ResourceHelper.FirstDayOfWeek;
        // Wraps modulo 7. A first day of Monday (1) gives Monday through Sunday.
        return Enumerable.Range(0, 7).Select(offset => (DayOfWeek)((firstDay + offset) % 7)).ToList();
    }
}
