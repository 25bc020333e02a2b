/*
 * Code-behind for a MAUI content view whose layout comes from XAML compiled at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.InsertUpdate
{
    /// <summary>
    /// Insert/Update appointment location view
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class _EditAppointmentLocationView : ContentView
    {
        public _EditAppointmentLocationView()
        {
            // Builds the XAML-declared elements; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
