using Lanrobex.App.ViewModels.Notes;
using Lanrobex.App.ViewModels.Planning.Detail;
using Lanrobex.Application.UseCases.Planning.Dtos;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ReservationsGroupView : ContentView
{
}
