/*
 * Page that binds to a NoteListViewModel and reports that view model's ChangedEnum Result through
 * the IAwaitablePage members.
 */
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Notes.List;

public partial class NoteListPage :
	ContentPage,
	IAwaitablePage<ChangedEnum>
{
	public NoteListViewModel ViewModel => BindingContext as NoteListViewModel;
	/// <summary>
	/// ViewModel is null when BindingContext isn't a NoteListViewModel, so reading Result then
	/// throws.
	/// </summary>
	public ChangedEnum Result => ViewModel.Result;
	public Page AwaitablePage => this;

	public NoteListPage(NoteListViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
