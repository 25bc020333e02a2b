using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.InsertUpdate;

/// <summary>
/// ExistsClientView class.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExistsClientView : ContentView
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExistsClientView"/> class.
    /// </summary>
    public ExistsClientView()
    {
        // Builds the compiled XAML layout; named elements stay null until this call runs.
        InitializeComponent();
    }
}
