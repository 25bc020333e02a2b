/*
 * A .NET MAUI content view built from compiled XAML that exposes a membership status and a display
 * label as one-way bindable properties, so a parent can set them through bindings.
 */
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Memberships.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _MembershipBadgeView : ContentView
{
    /// <summary>
    /// With no binding or value set, the badge reports NoMembership rather than the enum's zero
    /// value.
    /// </summary>
    public static readonly BindableProperty MembershipStatusProperty = BindableProperty.Create(
        nameof(MembershipStatus), typeof(MembershipStatusEnum), typeof(_MembershipBadgeView),
        MembershipStatusEnum.NoMembership, BindingMode.OneWay);

    public static readonly BindableProperty MembershipStatusLabelProperty = BindableProperty.Create(
        nameof(MembershipStatusLabel), typeof(string), typeof(_MembershipBadgeView), string.Empty, BindingMode.OneWay);

    public MembershipStatusEnum MembershipStatus
    {
        get => (MembershipStatusEnum)GetValue(MembershipStatusProperty);
        set => SetValue(MembershipStatusProperty, value);
    }

    public string MembershipStatusLabel
    {
        get => (string)GetValue(MembershipStatusLabelProperty);
        set => SetValue(MembershipStatusLabelProperty, value);
    }

    public _MembershipBadgeView()
    {
        // Builds the XAML-defined content; without this call the view renders nothing.
        InitializeComponent();
    }
}
