/*
 * Builds in code a card template for one membership entry in the reservation form. Each card is a
 * bordered frame with a label that joins the membership name and end-date text. Below the label, a
 * stack repeats a caller-supplied activity template once per activity. Colors come from
 * application-wide resources looked up by key.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

public partial class _CreateReservationContentMembershipView : ContentView
{
    public _CreateReservationContentMembershipView()
    {
        InitializeComponent();
    }

    private static DataTemplate CreateMembershipTemplate(DataTemplate membershipActivityTemplate)
    {
        // The factory runs once per item, so each item gets its own frame, spans and layouts.
        // Binding paths name ReservationMembershipViewModel properties and resolve against each
        // item's BindingContext.
        return new DataTemplate(() =>
        {
            var frame = new CustomFrame
            {
                Shadow = null,
                Padding = new Thickness(10),
                StrokeThickness = 1,
                Stroke = (Color)GetStaticResource("BorderColor")
            };

            var membershipNameSpan = new Span();
            membershipNameSpan.SetBinding(Span.TextProperty, nameof(ReservationMembershipViewModel.MembershipName));

            var endDateSpan = new Span
            {
                TextColor = (Color)GetStaticResource("TextColorSub")
            };
            endDateSpan.SetBinding(Span.TextProperty, nameof(ReservationMembershipViewModel.EndDateLabel));

            var formattedText = new FormattedString();
            formattedText.Spans.Add(membershipNameSpan);
            formattedText.Spans.Add(endDateSpan);

            var membershipLabel = new Label
            {
                FormattedText = formattedText
            };

            var activitiesLayout = new VerticalStackLayout();
            // The bound activities collection sets how many children appear, and the passed-in
            // template renders each one.
            activitiesLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ReservationMembershipViewModel.MembershipActivities));
            BindableLayout.SetItemTemplate(activitiesLayout, membershipActivityTemplate);

            var contentLayout = new VerticalStackLayout();
            contentLayout.Children.Add(membershipLabel);
            contentLayout.Children.Add(activitiesLayout);

            frame.Content = contentLayout;
            return frame;
        });
    }

    private static object GetStaticResource(string key)
    {
        // This returns null when there is no current application, no resource dictionary, or no
        // such key.
        if (Microsoft.Maui.Controls.Application.Current?.Resources != null
            && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return null;
    }
}
