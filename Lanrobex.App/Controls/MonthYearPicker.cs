using Syncfusion.Maui.Picker;

namespace Lanrobex.App.Controls;

/// <summary>
/// A date picker choosing a month of a year (the day is the first of the month).
/// </summary>
public class MonthYearPicker : SfDatePicker
{
    public void SetCurrentDate(DateTime date)
    {
        // The day is forced to 1 and the time of day is dropped, so the 17th becomes the 1st.
        SelectedDate = new DateTime(date.Year, date.Month, 1);
    }

    /// <summary>
    /// Always returns a value, on day 1 of the selected month.
    /// </summary>
    public DateTime? GetCurrentDate()
    {
        return new DateTime(SelectedDate.Year, SelectedDate.Month, 1);
    }
}
