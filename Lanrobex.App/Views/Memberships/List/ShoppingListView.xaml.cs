/*
 * Code-behind for a MAUI content view whose whole layout comes from the paired XAML markup; the
 * class adds no behaviour of its own beyond loading that markup when an instance is built.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Lanrobex.App.Controls;
using Lanrobex.App.Services;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Primitives;
using Microsoft.Maui.Storage;
using Mopups.Services;
using Syncfusion.Maui.Buttons;
using Color = Microsoft.Maui.Graphics.Color;
using Grid = Microsoft.Maui.Controls.Grid;

namespace Lanrobex.App.Views.Memberships.List;

public partial class ShoppingListView : ContentView
{
    public ShoppingListView()
    {
        // InitializeComponent is generated from the XAML and builds the child controls, so it has
        // to run before any named element is read, or those fields are still null.
        InitializeComponent();
    }
}
