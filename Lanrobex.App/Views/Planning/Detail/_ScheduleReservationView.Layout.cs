/*
 * Builds a reservation card in code, with photo, badges, client, dog and cancelation rows bound to
 * ScheduleReservationViewModel, and strikes through and recolors the text when the reservation is
 * canceled.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.ViewModels.Planning.Detail;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Dogs.Badge;
using Lanrobex.App.Views.Memberships.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ScheduleReservationView : ContentView
{
    /// <summary>
    /// The converters go into Resources first, so FindResource returns these local ones and falls
    /// back to application-wide resources for any other key.
    /// </summary>
    private void InitializeComponent()
    {
        var strikethroughConverter = new BoolToStrikethroughConverter();
        var notEqualConverter = new NotEqualConverter();
        var clientTypeLabelConverter = new MembershipStatusToClientTypeLabelConverter();

        Resources.Add("BoolToStrikethroughConverter", strikethroughConverter);
        Resources.Add("NotEqualConverter", notEqualConverter);
        Resources.Add("MembershipStatusToClientTypeLabelConverter", clientTypeLabelConverter);

        object FindResource(string key) =>
            Resources.TryGetValue(key, out var value)
                ? value
                : Microsoft.Maui.Controls.Application.Current.Resources[key];

        BindingBase Translate(string key) =>
            ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);

        // Client photo with the dog's avatar in the corner
        var clientImage = new Image
        {
            HeightRequest = 48,
            WidthRequest = 48,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start
        };
        clientImage.SetBinding(Image.SourceProperty, new Binding(nameof(ScheduleReservationViewModel.ClientImageSource)));

        var dogAvatar = new _AvatarItem
        {
            HeightRequest = 32,
            WidthRequest = 32,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End
        };
        dogAvatar.SetValue(_AvatarItem.SizeProperty, 32d);
        dogAvatar.SetBinding(BindingContextProperty, new Binding(nameof(ScheduleReservationViewModel.DogAvatar)));

        var dogAvatarHost = new ContentView
        {
            HeightRequest = 48,
            Padding = new Thickness(0),
            Content = dogAvatar
        };
        dogAvatarHost.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.DogAvatar),
            converter: (IValueConverter)FindResource("NotNullToBoolConverter")));

        var imageGrid = new Grid
        {
            VerticalOptions = LayoutOptions.Start,
            Children = { clientImage, dogAvatarHost }
        };
        Grid.SetRow(imageGrid, 0);
        Grid.SetColumn(imageGrid, 0);

        // Membership badge and lock marker
        var membershipBadge = new _MembershipBadgeView
        {
            Margin = new Thickness(0, 0, 0, 4),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.EndAndExpand
        };
        Grid.SetRow(membershipBadge, 0);
        Grid.SetColumn(membershipBadge, 0);
        membershipBadge.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.MembershipStatus),
            converter: notEqualConverter, converterParameter: default(MembershipStatusEnum)));
        membershipBadge.SetBinding(_MembershipBadgeView.MembershipStatusProperty,
            new Binding(nameof(ScheduleReservationViewModel.MembershipStatus)));
        membershipBadge.SetBinding(_MembershipBadgeView.MembershipStatusLabelProperty,
            new Binding(nameof(ScheduleReservationViewModel.MembershipStatus), converter: clientTypeLabelConverter));

        var lockImage = new Image
        {
            Margin = new Thickness(0, 0, 0, 4),
            Source = ImageSource.FromFile("lock_crown.png"),
            Opacity = 0.2,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.End,
            HeightRequest = 16,
            WidthRequest = 16
        };
        Grid.SetRow(lockImage, 0);
        Grid.SetColumn(lockImage, 1);
        lockImage.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.IsLocked)));

        var badgeStack = new HorizontalStackLayout
        {
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.End,
            Children = { membershipBadge, lockImage }
        };
        Grid.SetRow(badgeStack, 0);
        Grid.SetColumn(badgeStack, 0);

        // Client name, price and canceled suffix
        var clientNameSpan = new Span();
        clientNameSpan.SetBinding(Span.TextProperty, new Binding(nameof(ScheduleReservationViewModel.ClientFullName)));
        clientNameSpan.SetBinding(Span.TextDecorationsProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: strikethroughConverter));

        var pricePrefixConverter = new PrefixStringIfNotNullOrEmptyConverter();
        pricePrefixConverter.SetValue(PrefixStringIfNotNullOrEmptyConverter.PrefixProperty, PrefixStringIfNotNullOrEmptyConverter.Space);
        var priceSpan = new Span();
        priceSpan.SetBinding(Span.TextProperty,
            new Binding(nameof(ScheduleReservationViewModel.PriceText), converter: pricePrefixConverter));
        priceSpan.SetBinding(Span.TextDecorationsProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: strikethroughConverter));

        var canceledTextConverter = new BoolToStringConverter();
        canceledTextConverter.SetValue(BoolToStringConverter.FalseTextProperty, "");
        canceledTextConverter.SetBinding(BoolToStringConverter.TrueTextProperty, Translate("Appointment_CanceledReservationSuffix"));
        var canceledSpan = new Span();
        canceledSpan.SetBinding(Span.TextProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: canceledTextConverter));

        var clientTextColorConverter = new BoolToColorConverter
        {
            TrueColor = (Color)FindResource("ErrorColor"),
            FalseColor = (Color)FindResource("TextColor")
        };
        var clientLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            FormattedText = new FormattedString { Spans = { clientNameSpan, priceSpan, canceledSpan } }
        };
        Grid.SetRow(clientLabel, 1);
        Grid.SetColumn(clientLabel, 0);
        clientLabel.SetBinding(Label.TextColorProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: clientTextColorConverter));

        // Dog name with muzzle and level badges
        var dogNameSpan = new Span();
        dogNameSpan.SetBinding(Span.TextProperty,
            new Binding(nameof(ScheduleReservationViewModel.DogName), stringFormat: "+ {0}"));

        var muzzleTextConverter = new BoolToStringConverter();
        muzzleTextConverter.SetBinding(BoolToStringConverter.TrueTextProperty, Translate("Appointment_DogWithMuzzleSuffix"));
        muzzleTextConverter.SetValue(BoolToStringConverter.FalseTextProperty, "");
        var muzzleSpan = new Span();
        muzzleSpan.SetBinding(Span.TextProperty,
            new Binding(nameof(ScheduleReservationViewModel.DogWorkWithMuzzle), converter: muzzleTextConverter));

        var dogTextColorConverter = new BoolToColorConverter
        {
            TrueColor = (Color)FindResource("ErrorColor"),
            FalseColor = (Color)FindResource("TextColorSub")
        };
        var dogLabel = new Label
        {
            FontSize = (double)FindResource("MidMediumSize"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FormattedText = new FormattedString { Spans = { dogNameSpan, muzzleSpan } }
        };
        Grid.SetRow(dogLabel, 0);
        Grid.SetColumn(dogLabel, 0);
        dogLabel.SetBinding(Label.TextDecorationsProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: strikethroughConverter));
        dogLabel.SetBinding(Label.TextColorProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: dogTextColorConverter));
        dogLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.DogName),
            converter: (IValueConverter)FindResource("StringNotNullOrEmptyBoolConverter")));

        var muzzleBadge = new MuzzleBadge
        {
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetRow(muzzleBadge, 0);
        Grid.SetColumn(muzzleBadge, 1);
        muzzleBadge.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.DogWorkWithMuzzle)));

        var levelBadge = new LevelBadge
        {
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetRow(levelBadge, 0);
        Grid.SetColumn(levelBadge, 2);
        levelBadge.SetBinding(LevelBadge.ImageSourceProperty, new Binding(nameof(ScheduleReservationViewModel.DogLevelImageSource)));

        var dogGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto)
            },
            Children = { dogLabel, muzzleBadge, levelBadge }
        };
        Grid.SetRow(dogGrid, 2);
        dogGrid.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.DogName),
            converter: (IValueConverter)FindResource("StringNotNullOrEmptyBoolConverter")));

        // Cancelation message
        var cancelationColorConverter = new BoolToColorConverter
        {
            TrueColor = (Color)FindResource("ErrorColor"),
            FalseColor = (Color)FindResource("TextColor")
        };
        var cancelationLabel = new Label
        {
            Margin = new Thickness(0, 10, 0, 0),
            FontSize = (double)FindResource("LittleSize")
        };
        Grid.SetRow(cancelationLabel, 3);
        cancelationLabel.SetBinding(Label.TextProperty, new Binding(nameof(ScheduleReservationViewModel.CancelationMessage)));
        cancelationLabel.SetBinding(Label.TextColorProperty,
            new Binding(nameof(ScheduleReservationViewModel.IsCanceled), converter: cancelationColorConverter));
        cancelationLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ScheduleReservationViewModel.CancelationMessage),
            converter: (IValueConverter)FindResource("StringNotNullOrEmptyBoolConverter")));

        var detailGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 0,
            Children = { badgeStack, clientLabel, dogGrid, cancelationLabel }
        };
        Grid.SetRow(detailGrid, 0);
        Grid.SetColumn(detailGrid, 1);

        var rootGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(64)),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            Children = { imageGrid, detailGrid }
        };

        Content = rootGrid;
    }
}
