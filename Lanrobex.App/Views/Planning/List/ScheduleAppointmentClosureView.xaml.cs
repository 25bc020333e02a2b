/*
 * Code-behind for a view that splits an appointment at the 21:00 closure hour into two star-sized
 * grid lengths, read from the bound ScheduleAppointmentViewModel, and re-announces both whenever
 * the binding context changes.
 */
using Lanrobex.App.ViewModels.Planning.List;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.Xaml;
using Grid = Microsoft.Maui.Controls.Grid;

namespace Lanrobex.App.Views.Planning.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ScheduleAppointmentClosureView : ContentView
{
    private const double ClosureStartHour = 21d;

    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
        nameof(FontSize),
        typeof(double),
        typeof(ScheduleAppointmentClosureView),
        null,
        BindingMode.OneWay,
        defaultValueCreator: bindable => App.CurrentApp.GetFontSizeFromRessource("MidMediumSize"));

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public GridLength RatioBefore => GetRatio(true);

    public GridLength RatioAfter => GetRatio(false);

    public ScheduleAppointmentViewModel ViewModel => BindingContext as ScheduleAppointmentViewModel;

    public ScheduleAppointmentClosureView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Falls back to 1* when the appointment does not cross 21:00. Otherwise "before" is the
    /// duration minus the part after 21:00, and "after" is that part. For example, 19:00–22:30
    /// gives 2* and 1.5*.
    /// </summary>
    public GridLength GetRatio(bool isBefore)
    {
        var viewModel = ViewModel;
        // Hour is a whole number, so an end time of 21:30 has Hour 21 and takes this branch.
        if (viewModel == null
            || viewModel.StartTime.Hour >= ClosureStartHour
            || viewModel.EndTime.Hour <= ClosureStartHour)
        {
            return GridLength.Star;
        }

        var afterClosureStart = viewModel.EndTime.TimeOfDay - TimeSpan.FromHours(ClosureStartHour);
        var duration = viewModel.EndTime.TimeOfDay - viewModel.StartTime.TimeOfDay;
        var sign = isBefore ? -1d : 1d;

        return new GridLength((isBefore ? duration.TotalHours : 0d) + afterClosureStart.TotalHours * sign, GridUnitType.Star);
    }

    /// <summary>
    /// The ratios are computed and raise no change of their own, so bindings re-read them only
    /// through these calls.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        OnPropertyChanged(nameof(RatioBefore));
        OnPropertyChanged(nameof(RatioAfter));
    }
}
