using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.Views.Shared;
using CommunityToolkit.Maui.Extensions;

namespace Lanrobex.App.Views.Dogs.List;

public partial class DogFilterView : ContentView, IFilterView
{
}
