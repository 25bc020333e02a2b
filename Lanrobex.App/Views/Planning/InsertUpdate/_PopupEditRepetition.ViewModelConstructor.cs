/*
 * Builds the repetition-editing popup by loading its markup and binding it to an injected view
 * model.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Mopups.Pages;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _PopupEditRepetition : PopupPage
{
    public _PopupEditRepetition(PopupEditRepetitionViewModel viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so the loaded child elements inherit this view model.
        BindingContext = viewModel;
    }
}
