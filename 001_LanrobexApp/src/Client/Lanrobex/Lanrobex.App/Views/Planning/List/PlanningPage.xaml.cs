using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Planning.List;

public partial class PlanningPage : ContentPage, IInvalidatablePage
{
}
