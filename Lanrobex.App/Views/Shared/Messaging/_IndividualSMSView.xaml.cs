/*
 * A MAUI content view whose constructor only builds its XAML-declared layout.
 */
using Lanrobex.App.ViewModels.Shared.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Lanrobex.App.Views.Shared.Messaging;

public partial class _IndividualSMSView : ContentView
{
    public _IndividualSMSView()
    {
        // Named XAML elements stay null until this call creates them.
        InitializeComponent();
    }
}
