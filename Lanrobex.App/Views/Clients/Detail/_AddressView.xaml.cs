namespace Lanrobex.App.Views.Clients.Detail;

using Microsoft.Maui.Controls.Xaml;

/// <summary>
/// Visão de endereço em detalhes.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _AddressView : ContentView
{
    #region CONSTRUTOR

    /// <summary>
    /// Construtor da classe.
    /// </summary>
    public _AddressView()
        => InitializeComponent();

    #endregion CONSTRUTOR
}
