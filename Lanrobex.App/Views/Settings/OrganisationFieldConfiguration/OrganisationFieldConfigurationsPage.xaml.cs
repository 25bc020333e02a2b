/*
 * Lets the user show or hide organisation field configurations for one table. Each time the page
 * appears, the view model is initialised with the table name given to the constructor, and the
 * view model's Result is exposed to callers awaiting the page.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Settings.OrganisationFieldConfiguration;
using Lanrobex.App.Views.Shared;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Settings.OrganisationFieldConfiguration;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrganisationFieldConfigurationsPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    private readonly string TableName;

    /// <summary>
    /// Resolved from the container on every access.
    /// </summary>
    protected IDialogService DialogService => IoC.Resolve<IDialogService>();

    private OrganisationFieldConfigurationsViewModel ViewModel => BindingContext as OrganisationFieldConfigurationsViewModel;

    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public OrganisationFieldConfigurationsPage(string tableName)
    {
        TableName = tableName;

        InitializeComponent();

        // Reads the view model through BindingContext, so it sits after InitializeComponent.
        var trackingId = $"OrganisationFieldConfigurationsPage_{ViewModel.TableName}";

        this.ExecuteWithTrackingOnEachAppearance(async () => { await ViewModel.InitializeAsync(this.TableName); }, trackingId);
    }

    private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // Taps on items of any other type also fall through to the locked-field snackbar.
        if (e.Item is OrganisationFieldConfigurationViewModel item && !item.IsLocked)
        {
            item.IsVisible = !item.IsVisible;
        }
        else
        {
            DialogService.ShowSnackBar( Resources_Strings.OrganisationFieldConfigurations_FieldLocked);
        }
    }
}
