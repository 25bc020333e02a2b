/*
 * Content view with compiled XAML that exposes its binding context as a typed view model.
 */
using Lanrobex.App.ViewModels.Clients.Import;

namespace Lanrobex.App.Views.Clients.Import;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Step4OptionsView : ContentView
{
    public Step4OptionsView()
    {
        this.InitializeComponent();
    }

    public Step4OptionsViewModel ViewModel
    {
        get
        {
            // Yields null, not an exception, when the context is unset or another type.
            return BindingContext as Step4OptionsViewModel;
        }
    }
}
