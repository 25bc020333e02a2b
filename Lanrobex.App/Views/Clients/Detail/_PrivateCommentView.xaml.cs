using Lanrobex.App.ViewModels.Clients.Detail;

namespace Lanrobex.App.Views.Clients.Detail;

public partial class _PrivateCommentView : ContentView
{
    public _PrivateCommentView()
    {
        // Builds the XAML-declared content; named elements are null before this runs.
        InitializeComponent();
    }
}
