using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Dashboard;

/// <summary>
/// Service for managing data related to the dashboard.
/// </summary>
public interface IDashboardService
{
    /// <summary>
    /// Calculates the reservation chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to determine the scope of the data.</param>
    /// <returns>A <see cref="ReservationChartData"/> object containing the reservation chart data.</returns>
    Task<ReservationChartData> CalculateReservationChartAsync(ReservationChartParameter parameter);

    /// <summary>
    /// Calculates the new membership chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the data.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the new membership chart data.</returns>
    Task<NewMembershipChartData> CalculateNewMembershipChartAsync(NewMembershipChartParameter parameter);

    /// <summary>
    /// Calculates the member reservation chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the data.</param>
    /// <returns>The member reservation chart data.</returns>
    Task<MemberReservationChartData> CalculateMemberReservationChartAsync(MemberReservationChartParameter parameter);

    /// <summary>
    /// Calculates the expiring membership chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the data.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the calculated expiring membership chart data.</returns>
    Task<ExpiringMembershipChartData> CalculateExpiringMembershipChartAsync(ExpiringMembershipChartParameter parameter);

    /// <summary>
    /// Calculates the expired membership chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to determine the scope of the data.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the expired membership chart data.</returns>
    Task<ExpiredMembershipChartData> CalculateExpiredMembershipChartAsync(ExpiredMembershipChartParameter parameter);

    /// <summary>
    /// Calculates the top reservation chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the chart data.</param>
    /// <returns>The task result contains the calculated top reservation chart data.</returns>
    Task<TopReservationChartData> CalculateTopReservationChartAsync(TopReservationChartParameter parameter);

    /// <summary>
    /// Calculates the flop reservation chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the chart data.</param>
    /// <returns>The task result contains the calculated flop reservation chart data.</returns>
    Task<FlopReservationChartData> CalculateFlopReservationChartAsync(FlopReservationChartParameter parameter);

    /// <summary>
    /// Calculates the client type chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the data.</param>
    /// <returns>The calculated client type chart data.</returns>
    Task<ClientTypeChartData> CalculateClientTypeChartAsync(ClientTypeChartParameter parameter);

    /// <summary>
    /// Calculates the dog level chart data based on the provided parameter.
    /// </summary>
    /// <param name="parameter">The parameter used to filter the data.</param>
    /// <returns>The calculated dog level chart data.</returns>
    Task<DogLevelChartData> CalculateDogLevelChartAsync(DogLevelChartParameter parameter);

    /// <summary>
    /// Gets the starting date for a chart based on the selected date interval.
    /// </summary>
    /// <param name="selectedDateIntervalEnum">The selected date interval.</param>
    /// <returns>The starting date for the chart.</returns>
    DateTime GetChartStartDate(DateIntervalEnum selectedDateIntervalEnum);

    /// <summary>
    ///Gets the date format for a given date interval.
    /// </summary>
    /// <param name="dateInterval">The date interval.</param>
    /// <returns>The date format for the given date interval.</returns>
    string GetDateTimeFormat(DateIntervalEnum dateInterval);

    /// <summary>
    /// Gets the zoom dates based on the given date interval, minimum date, and maximum date.
    /// </summary>
    /// <param name="dateInterval">The date interval to calculate the zoom dates for.</param>
    /// <param name="minDate">The minimum date.</param>
    /// <param name="maxDate">The maximum date.</param>
    /// <returns>A tuple that represents the zoom dates.</returns>
    (DateTime? minDate, DateTime? maxDate) GetZoomDates(DateIntervalEnum dateInterval, DateTime? minDate, DateTime? maxDate);
}
