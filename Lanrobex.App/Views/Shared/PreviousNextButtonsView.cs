namespace Lanrobex.App.Views.Shared;

/// <summary>
/// The two navigation buttons of a wizard: Previous and Next, each raising its event when clicked.
/// </summary>
public class PreviousNextButtonsView : ContentView
{
    public event EventHandler Previous;

    public event EventHandler Next;

    public PreviousNextButtonsView()
    {
        var previousButton = new Button();
        // Events carry this view as sender rather than the button that was clicked.
        previousButton.Clicked += (sender, e) => Previous?.Invoke(this, EventArgs.Empty);

        var nextButton = new Button();
        nextButton.Clicked += (sender, e) => Next?.Invoke(this, EventArgs.Empty);

        Content = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            Children = { previousButton, nextButton }
        };
        // Next takes the second column; Previous stays in column zero by default.
        Grid.SetColumn(nextButton, 1);
    }
}
