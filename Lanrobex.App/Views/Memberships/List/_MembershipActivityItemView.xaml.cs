/*
 * Code-behind for a MAUI content view that is defined wholly by its paired XAML, with a
 * constructor that only loads that markup.
 */
using System.Diagnostics.Contracts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Microsoft.Maui.Layouts;
using Mopups.Services;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Color = Microsoft.Maui.Graphics.Color;
using Grid = Microsoft.Maui.Controls.Grid;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls.Shapes;

namespace Lanrobex.App.Views.Memberships.List;

public partial class _MembershipActivityItemView : ContentView
{
    public _MembershipActivityItemView()
    {
        // Loading the markup in the constructor means every new instance has its controls built as
        // soon as it exists.
        InitializeComponent();
    }
}
