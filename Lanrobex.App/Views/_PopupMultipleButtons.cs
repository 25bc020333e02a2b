/*
 * A popup that resolves to the Value of the button pressed. Each button stores its value in result
 * and removes the popup, and OnDisappearing then completes PopupClosedTask with that value. The
 * cancel button stores null. A background tap, which closes the popup only when a cancel button is
 * added, also yields null because result starts unset.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Resources;
using Mopups.Pages;

namespace Lanrobex.App.Views;

/// <summary>
/// A popup with a title, a message, an optional image and one button per PopupButtonViewModel (plus a cancel button);
/// PopupClosedTask gives the Value of the button clicked, null when cancelled.
/// </summary>
public class _PopupMultipleButtons : PopupPage
{
    private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
    private object result;

    public Task<object> PopupClosedTask => _taskCompletionSource.Task;

    public _PopupMultipleButtons(string title, string message, IEnumerable<PopupButtonViewModel> buttons, ImageSource imageSource = null, bool addCancelButton = true)
    {
        CloseWhenBackgroundIsClicked = addCancelButton;

        var layout = new VerticalStackLayout { Spacing = 20, Padding = new Thickness(20), VerticalOptions = LayoutOptions.Center };
        if (imageSource != null)
            layout.Children.Add(new Image { Source = imageSource, HeightRequest = 150 });
        layout.Children.Add(new Label { Text = title, FontAttributes = FontAttributes.Bold });
        layout.Children.Add(new Label { Text = message });

        // A null button list is treated as empty, which leaves only the optional cancel button.
        foreach (var button in buttons ?? Enumerable.Empty<PopupButtonViewModel>())
        {
            layout.Children.Add(CreateButton(button.Text, button.Value));
        }

        if (addCancelButton)
            layout.Children.Add(CreateButton(Resources_Strings.Generic_Cancel, null));

        Content = layout;
    }

    private Button CreateButton(string text, object value)
    {
        var button = new Button { Text = text };
        button.Clicked += async (sender, e) =>
        {
            // The value is stored before the popup is removed, so OnDisappearing finds it when the
            // popup closes.
            result = value;
            await this.RemovePopupPageSafeAsync(true);
        };
        return button;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // TrySetResult keeps a repeated disappearing from throwing, and the first completion wins.
        _taskCompletionSource.TrySetResult(result);
    }
}
