namespace Lanrobex.App.Extensions;

/// <summary>
/// Extensions of the views.
/// </summary>
public static class VisualElementExtensions
{
    /// <summary>
    /// Cancels the animations of the element and of all the elements it contains.
    /// </summary>
    public static void CancelAnimationsRecursively(this VisualElement element)
    {
        element.CancelAnimations();

        // Only Layout children and ContentView content are walked. Other containers stop the
        // recursion at themselves.
        if (element is Microsoft.Maui.Controls.Layout layout)
        {
            foreach (var child in layout.Children.OfType<VisualElement>())
                child.CancelAnimationsRecursively();
        }
        else if (element is ContentView contentView && contentView.Content != null)
        {
            contentView.Content.CancelAnimationsRecursively();
        }
    }
}
