/*
 * MAUI content view with build-time compiled XAML, exposing its binding context typed as the
 * client-type chart view model.
 */
using Lanrobex.App.ViewModels.Dashboard.ClientTypeChart;
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace Lanrobex.App.Views.Dashboard.ClientTypeChart;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClientTypeChartView : ContentView
{

    public ClientTypeChartViewModel ViewModel
    {
        // Returns null while BindingContext is unset or holds another type, so callers must check.
        get => BindingContext as ClientTypeChartViewModel;
    }

    public ClientTypeChartView()
    {
        InitializeComponent();

    }

}
