/*
 * Puts XAML children into the inner ContentContainer rather than replacing the view's own layout.
 */
namespace Lanrobex.App.Views;

[ContentProperty(nameof(AddContent))]
public partial class VerticalCardLayoutView : ContentView
{
    public View AddContent
    {
        get => this.ContentContainer.Content;
        set => this.ContentContainer.Content = value;
    }

    public VerticalCardLayoutView()
    {
        // Builds ContentContainer, so AddContent works only after this call.
        this.InitializeComponent();
    }
}
