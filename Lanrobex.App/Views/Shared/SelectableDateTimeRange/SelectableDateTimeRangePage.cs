/*
 * Hosts a SelectableDateTimeRangeViewModel as an awaitable page. OK and Cancel buttons bind to the
 * view model's commands, and Result reads the view model's Result. The hardware back button runs
 * CancelCommand instead of leaving the page directly.
 */
using Lanrobex.App.ViewModels.Shared.SelectableDateTimeRange;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.Views.Shared.SelectableDateTimeRange;

/// <summary>
/// The page choosing a date time range (SelectableDateTimeRangeViewModel); its result is the range chosen, null when cancelled.
/// </summary>
public class SelectableDateTimeRangePage : ContentPage, IAwaitablePage<DateTimeRange?>
{
    public SelectableDateTimeRangeViewModel ViewModel => BindingContext as SelectableDateTimeRangeViewModel;

    public DateTimeRange? Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public SelectableDateTimeRangePage(SelectableDateTimeRangeViewModel viewModel)
    {
        BindingContext = viewModel;

        var okButton = new Button();
        // The binding path is resolved against the inherited BindingContext, so it follows the
        // view model set above.
        okButton.SetBinding(Button.CommandProperty, nameof(SelectableDateTimeRangeViewModel.OkCommand));

        var cancelButton = new Button();
        cancelButton.SetBinding(Button.CommandProperty, nameof(SelectableDateTimeRangeViewModel.CancelCommand));

        Content = new VerticalStackLayout { Children = { new HorizontalStackLayout { Spacing = 20, Children = { okButton, cancelButton } } } };
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        // Returning true consumes the back press, which leaves closing the page to whatever
        // CancelCommand does.
        return true;
    }
}
