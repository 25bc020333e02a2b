using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dogs.Detail;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Dogs.Detail;

/// <summary>
/// The detail of a dog, opened with its id (DogViewModel); its result tells whether the dog was updated or deleted.
/// </summary>
public class DogPage : ContentPage, IAwaitablePage<ContentActionEnum>
{
    /// <summary>
    /// Null when BindingContext is not a DogViewModel; Result reads through it, so it relies on the
    /// one set in the constructor.
    /// </summary>
    public DogViewModel ViewModel => BindingContext as DogViewModel;

    public ContentActionEnum Result => ViewModel.ContentActionResult;

    public Page AwaitablePage => this;

    public DogPage(Guid dogId)
    {
        BindingContext = new DogViewModel();
        SetBinding(TitleProperty, new Binding(nameof(DogViewModel.Name)));

        Content = new ScrollView { Content = new VerticalStackLayout { Padding = new Thickness(20), Spacing = 20 } };

        // The load is handed to the page helper instead of being awaited, since a constructor
        // cannot await.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(dogId));
    }
}
