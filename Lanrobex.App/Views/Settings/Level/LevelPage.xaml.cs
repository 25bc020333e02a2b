/*
 * Page that passes a level id to its view model for asynchronous initialization and exposes the
 * view model's result as its awaitable outcome.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Level;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Settings.Level;

public partial class LevelPage : ContentPage,IAwaitablePage<Domain.Enum.ContentActionExEnum>
{
    /// <summary>
    /// The as-cast gives null unless BindingContext is a LevelViewModel, so Result and the
    /// initialization below both depend on it.
    /// </summary>
    LevelViewModel ViewModel => BindingContext as LevelViewModel;
    public Domain.Enum.ContentActionExEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;
    public LevelPage(Guid? levelId)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnFirstAppearance(async () =>
        {
            // A null levelId is passed through unchanged.
            await ViewModel.InitializeAsync(levelId);
        });
    }
}
