using Lanrobex.Domain.Models.Language;
using Lanrobex.App.Navigation;
using Lanrobex.App.Navigation.Commands;
using Lanrobex.App.Navigation.Models;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Shared;
using LanrobexResources;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Services;

namespace Lanrobex.App.Views.Planning.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanningPage : IInvalidatablePage
    {
    }
}
