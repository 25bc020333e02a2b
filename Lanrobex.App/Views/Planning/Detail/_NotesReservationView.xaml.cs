/*
 * Code-behind for a content view, loading compiled XAML and exposing BindingContext as its view
 * model, or null when the context is another type.
 */
namespace Lanrobex.App.Views.Planning.Detail;

using ViewModels.Planning.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _NotesReservationView : ContentView
{
    /// <summary>
    /// 視圖模型
    /// </summary>
    public NotesReservationViewModel ViewModel =>
        BindingContext as NotesReservationViewModel;

    /// <summary>
    /// 初始化<see cref="_NotesReservationView"/>類別的新執行個體。
    /// </summary>
    public _NotesReservationView()
    {
        // Builds the XAML-declared controls, so they are unavailable before this call.
        InitializeComponent();
    }
}
