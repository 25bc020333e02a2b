/*
 * Shows a list of memberships under a subtitle: the constructor builds the XAML layout, then
 * passes both values to the view model's async initialization through a first-appearance helper.
 */
using System.Collections.Generic;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.List;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Memberships.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MembershipListPage : ContentPage
{
  /// <summary>
  /// Yields null when BindingContext is unset or is not a MembershipListViewModel.
  /// </summary>
  public MembershipListViewModel ViewModel => BindingContext as MembershipListViewModel;

  public MembershipListPage(List<MembershipEntity> memberships, string subTitle)
  {
    InitializeComponent();
    // Constructors cannot await, so the async initialization goes to this helper as a delegate.
    this.ExecuteWithTrackingOnFirstAppearance(async () =>
    {
      await ViewModel.InitializeAsync(memberships, subTitle);
    });
  }
}
