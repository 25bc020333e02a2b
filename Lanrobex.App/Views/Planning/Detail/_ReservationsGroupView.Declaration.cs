using Lanrobex.App.ViewModels.Notes;
using Lanrobex.App.ViewModels.Planning.Detail;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ReservationsGroupView : ContentView
{
}
