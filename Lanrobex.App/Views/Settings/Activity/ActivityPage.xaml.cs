/*
 * Page that initializes its view model with an optional activity id and exposes that view model's
 * Result to an awaiting caller.
 */
namespace Lanrobex.App.Views.Settings.Activity;

using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Activity;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

public partial class ActivityPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    /// <summary>
    /// Null when BindingContext is not an ActivityViewModel.
    /// </summary>
    public ActivityViewModel ViewModel => BindingContext as ActivityViewModel;

    public ActivityPage(Guid? activityId)
    {
        InitializeComponent();
        // The lambda looks up ViewModel only when it runs, not here.
        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync(activityId), null);
    }

    public ContentActionExEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;
}
