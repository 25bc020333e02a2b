/*
 * Loads the month agenda markup and exposes its binding context as a typed view model.
 */
using Lanrobex.App.ViewModels.Planning.List;

namespace Lanrobex.App.Views.Planning.List;

public partial class MonthAgendaView : ContentView
{
    /// <summary>
    /// Null when BindingContext is unset or holds another type.
    /// </summary>
    public MonthAgendaViewModel? ViewModel => BindingContext as MonthAgendaViewModel;

    public MonthAgendaView()
    {
        InitializeComponent();
    }
}
