/*
 * Routes XAML children into the inner ContentContainer, so the view's surrounding layout is kept.
 */
namespace Lanrobex.App.Views;

[ContentProperty(nameof(AddContent))]
public partial class VerticalLayoutView : ContentView
{
    public View AddContent
    {
        get => this.ContentContainer.Content;
        set => this.ContentContainer.Content = value;
    }

    public VerticalLayoutView()
    {
        // Creates ContentContainer, which AddContent reads and writes.
        this.InitializeComponent();
    }
}
