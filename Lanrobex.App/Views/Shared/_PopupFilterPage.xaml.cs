/*
 * Shows a filter view inside a popup and reports how the popup closed through a task. The
 * constructor puts the filter's view into the popup and builds close and clear commands. Both
 * commands set the result to OK before removing the page, and clear resets the filter first. Each
 * appearance creates a new completion source, and disappearing completes it with the stored
 * result, so callers should read PopupClosedTask only after the page has appeared.
 */
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Mopups.Pages;
using OneOf.Types;
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared;

public partial class _PopupFilterPage : PopupPage
{
    private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    /// <summary>
    /// Stays Cancel unless one of the commands runs before the page disappears.
    /// </summary>
    private OKCancelEnum Result = OKCancelEnum.Cancel;
    private ICommand closeCommand ;
    private ICommand clearCommand ;

    public _PopupFilterPage(IFilterView filterView)
	{
		InitializeComponent();
        contentView.Content = filterView.View;
        closeCommand = new AsyncRelayCommand(async () =>
        {
            Result = OKCancelEnum.OK;
            await this.RemovePopupPageSafeAsync(true);
        });
        clearCommand = new AsyncRelayCommand(async () =>
        {
            Result = OKCancelEnum.OK;
            await filterView.ClearFilterAsync();
            await this.RemovePopupPageSafeAsync(true);
        });
        // Binding to the page itself lets the XAML reach CloseCommand and ClearCommand.
        BindingContext = this;
    }


    

    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    public ICommand  CloseCommand
    {
        get => closeCommand;
        set
        {
            closeCommand = value;
            OnPropertyChanged();
        }
    }


    public ICommand ClearCommand
    {
        get => clearCommand;
        set
        {
            clearCommand = value;
            OnPropertyChanged();
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _taskCompletionSource.SetResult(Result);
    }
    protected override bool OnBackgroundClicked()
    {
        CloseCommand.Execute(null);
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        CloseCommand.Execute(null);
        // Returning true marks the back press as handled, so the default back navigation is
        // skipped and the command removes the page instead.
        return true;
    }
}
