using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.InsertUpdate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateClientPage : ContentPage, IAwaitablePage<OKCancelEnum>
    {
    }
}
