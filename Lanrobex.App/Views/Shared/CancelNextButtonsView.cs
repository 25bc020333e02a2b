namespace Lanrobex.App.Views.Shared;

/// <summary>
/// The two navigation buttons of a wizard: Cancel and Next, each raising its event when clicked.
/// </summary>
public class CancelNextButtonsView : ContentView
{
    public event EventHandler Cancel;

    public event EventHandler Next;

    public CancelNextButtonsView()
    {
        var cancelButton = new Button();
        // The event's sender is this view, not the button, so handlers can tell which view raised
        // it.
        cancelButton.Clicked += (sender, e) => Cancel?.Invoke(this, EventArgs.Empty);

        var nextButton = new Button();
        nextButton.Clicked += (sender, e) => Next?.Invoke(this, EventArgs.Empty);

        Content = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            Children = { cancelButton, nextButton }
        };
        // Next goes in the second column; Cancel stays in column zero by default.
        Grid.SetColumn(nextButton, 1);
    }
}
