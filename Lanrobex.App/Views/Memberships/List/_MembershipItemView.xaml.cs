/*
 * Code-behind for a reusable content view that builds its compiled XAML layout and exposes a
 * bindable padding value, defaulting to 20 on every side.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.Converters;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Memberships.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _MembershipItemView : ContentView
{
    public _MembershipItemView()
    {
        // Builds the elements declared in the paired XAML, so named elements and bindings exist
        // only after this call.
        InitializeComponent();
    }

    /// <summary>
    /// Registering it as a bindable property lets styles or data bindings set it; an instance that
    /// never sets it reads a Thickness of 20 on all four sides.
    /// </summary>
    public static readonly BindableProperty InternalPaddingProperty = BindableProperty.Create(
       nameof(InternalPadding),
       typeof(Thickness),
       typeof(_MembershipItemView), new Thickness(20));

    public Thickness InternalPadding
    {
        // Reads from the bindable property store rather than a backing field, so values set by
        // bindings and styles are returned here.
        get => (Thickness)GetValue(InternalPaddingProperty);
        set => SetValue(InternalPaddingProperty, value);
    }
}
