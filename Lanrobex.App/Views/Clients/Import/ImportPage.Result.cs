using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Clients.Import;

/// <summary>
/// The result of the import page (OK when the import was done), given by its ImportViewModel.
/// </summary>
public partial class ImportPage
{
    public ImportViewModel ViewModel => BindingContext as ImportViewModel;

    /// <summary>
    /// Throws NullReferenceException when BindingContext is not an ImportViewModel.
    /// </summary>
    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public ImportPage()
        : this(new ImportViewModel())
    {
    }
}
