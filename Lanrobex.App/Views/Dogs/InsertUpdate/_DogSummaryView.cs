/*
 * Shows a dog's photo as a 64x64 image beside its name and birth date, all bound to whatever
 * DogSummaryViewModel the parent gives as binding context.
 */
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;

namespace Lanrobex.App.Views.Dogs.InsertUpdate;

/// <summary>
/// The summary of the dog being created: its photo, name and birth date (DogSummaryViewModel).
/// </summary>
public class _DogSummaryView : ContentView
{
    public _DogSummaryView()
    {
        var photo = new Image { WidthRequest = 64, HeightRequest = 64 };
        photo.SetBinding(Image.SourceProperty, new Binding(nameof(DogSummaryViewModel.PhotoImageSource)));

        var nameLabel = new Label();
        nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(DogSummaryViewModel.Name)));

        var birthDateLabel = new Label();
        // The birth date goes through DateToStringConverter, so the label gets text rather than a
        // raw date.
        birthDateLabel.SetBinding(Label.TextProperty, new Binding(nameof(DogSummaryViewModel.BirthDate), converter: new Converters.DateToStringConverter()));

        Content = new HorizontalStackLayout { Spacing = 10, Children = { photo, new VerticalStackLayout { Children = { nameLabel, birthDateLabel } } } };
    }
}
