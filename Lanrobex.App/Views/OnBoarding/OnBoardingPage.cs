/*
 * Builds the onboarding page in code, with a carousel of OnBoardingItemViewModel items above a row
 * of previous and next buttons, all bound to an OnBoardingViewModel created here. The button texts
 * and commands come from the view model, and the carousel position is kept in step with its
 * Position. InitializeAsync is handed to ExecuteWithTrackingOnFirstAppearance.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.OnBoarding;

namespace Lanrobex.App.Views.OnBoarding;

/// <summary>
/// The onboarding shown (modal) on the first launch: a carousel of OnBoardingItemViewModel with previous (skip) and next buttons.
/// </summary>
public class OnBoardingPage : ContentPage
{
    public OnBoardingViewModel ViewModel => BindingContext as OnBoardingViewModel;

    public OnBoardingPage()
    {
        BindingContext = new OnBoardingViewModel();
        // Hides the Shell navigation bar, so the two bound buttons are the page's own navigation.
        Shell.SetNavBarIsVisible(this, false);

        var carouselView = new CarouselView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                // The template builds a new image and three labels for each item, and their
                // bindings resolve against that item, not against the page's view model.
                var image = new Image { Aspect = Aspect.AspectFit, HeightRequest = 250 };
                image.SetBinding(Image.SourceProperty, nameof(OnBoardingItemViewModel.ImageSource));

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, nameof(OnBoardingItemViewModel.Title));

                var subTitleLabel = new Label();
                subTitleLabel.SetBinding(Label.TextProperty, nameof(OnBoardingItemViewModel.SubTitle));

                var messageLabel = new Label();
                messageLabel.SetBinding(Label.TextProperty, nameof(OnBoardingItemViewModel.Message));

                return new VerticalStackLayout { Spacing = 20, Children = { image, titleLabel, subTitleLabel, messageLabel } };
            })
        };
        carouselView.SetBinding(ItemsView.ItemsSourceProperty, nameof(OnBoardingViewModel.Items));
        // Two-way, so a swipe updates the view model's Position, and a Position set by the view
        // model moves the carousel.
        carouselView.SetBinding(CarouselView.PositionProperty, nameof(OnBoardingViewModel.Position), BindingMode.TwoWay);

        var previousButton = new Button();
        previousButton.SetBinding(Button.TextProperty, nameof(OnBoardingViewModel.PreviousButtonText));
        previousButton.SetBinding(Button.CommandProperty, nameof(OnBoardingViewModel.GoToPreviousCommand));

        var nextButton = new Button();
        nextButton.SetBinding(Button.TextProperty, nameof(OnBoardingViewModel.NextButtonText));
        nextButton.SetBinding(Button.CommandProperty, nameof(OnBoardingViewModel.GoToNextCommand));

        var grid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) }
        };
        // The carousel fills the star row across both columns, and the buttons share the
        // auto-sized bottom row, one per column.
        grid.Add(carouselView, 0, 0);
        Grid.SetColumnSpan(carouselView, 2);
        grid.Add(previousButton, 0, 1);
        grid.Add(nextButton, 1, 1);
        Content = grid;

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
    }
}
