namespace Lanrobex.App.Views.Shared;

/// <summary>
/// The two navigation buttons of a wizard: Previous and Finish, each raising its event when clicked.
/// </summary>
public class PreviousFinishButtonsView : ContentView
{
    public event EventHandler Previous;

    public event EventHandler Finish;

    public PreviousFinishButtonsView()
    {
        var previousButton = new Button();
        // The sender is this view, not the button, so one handler can serve several views.
        previousButton.Clicked += (sender, e) => Previous?.Invoke(this, EventArgs.Empty);

        var finishButton = new Button();
        finishButton.Clicked += (sender, e) => Finish?.Invoke(this, EventArgs.Empty);

        Content = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            Children = { previousButton, finishButton }
        };
        // Finish takes the second column; Previous stays in column zero.
        Grid.SetColumn(finishButton, 1);
    }
}
