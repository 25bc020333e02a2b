/*
 * Lets the user pick an organisation image. The title, content type and preselected image id are
 * forwarded to InitializeAsync, OK and Cancel are bound to the view model's commands, and Result
 * reports its OKCancelEnum.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.OrganisationImage;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.OrganisationImage;

/// <summary>
/// The images of the organisation of a content type, to choose one (OrganisationImageListViewModel); OK when an image is chosen.
/// </summary>
public class OrganisationImageListPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    public OrganisationImageListViewModel ViewModel => BindingContext as OrganisationImageListViewModel;

    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public OrganisationImageListPage(string title, ImageContentTypeEnum contentType, Guid? selectedOrganisationImageId)
    {
        BindingContext = new OrganisationImageListViewModel();
        // The title is shown at once and also passed to InitializeAsync below.
        Title = title;

        var okButton = new Button();
        okButton.SetBinding(Button.CommandProperty, nameof(OrganisationImageListViewModel.OkCommand));

        var cancelButton = new Button();
        cancelButton.SetBinding(Button.CommandProperty, nameof(OrganisationImageListViewModel.CancelCommand));

        Content = new VerticalStackLayout { Children = { new HorizontalStackLayout { Spacing = 20, Children = { okButton, cancelButton } } } };

        // selectedOrganisationImageId is nullable and is passed on as given, null included.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(title, contentType, selectedOrganisationImageId));
    }

    /// <summary>
    /// Back runs CancelCommand, and returning true stops the default back navigation.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        return true;
    }
}
