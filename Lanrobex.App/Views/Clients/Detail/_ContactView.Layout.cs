/*
 * Builds the client contact section in code: an e-mail field, two phone fields and a comment, each
 * bound by property name to ClientViewModel members on the view's binding context. BuildRow puts
 * each input in a grid row beside its action buttons. Those buttons show only while the bound text
 * is non-empty. Assigning Content at the end replaces whatever the view showed before.
 */
namespace Lanrobex.App.Views.Clients.Detail;

using Lanrobex.App.ViewModels.Clients.Detail;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

public partial class _ContactView : ContentView
{
    private void BuildLayout()
    {
        // Every visibility binding below shares this one converter instance; it returns false for
        // null or empty text, which hides the button.
        var notEmpty = new IsStringNotNullOrEmptyConverter();

        var layout = new VerticalStackLayout { Spacing = 8 };
        // Binding IsEnabled on the stack lets the view model's IsEnabled switch every child on or
        // off together.
        layout.SetBinding(IsEnabledProperty, nameof(ClientViewModel.IsEnabled));

        // E-mail
        var emailEntry = new Entry { Keyboard = Keyboard.Email };
        emailEntry.SetBinding(Entry.TextProperty, nameof(ClientViewModel.Email));

        var emailButton = new Button { Text = "@" };
        emailButton.SetBinding(IsVisibleProperty, new Binding(nameof(ClientViewModel.Email), converter: notEmpty));
        // The e-mail command gets the address as its parameter, while the phone commands below are
        // bound with no parameter.
        emailButton.SetBinding(Button.CommandParameterProperty, nameof(ClientViewModel.Email));
        emailButton.SetBinding(Button.CommandProperty, nameof(ClientViewModel.EmailCommand));

        layout.Add(BuildRow(emailEntry, emailButton));

        // Phone 1
        var phone1Entry = new Entry { Keyboard = Keyboard.Telephone };
        phone1Entry.SetBinding(Entry.TextProperty, nameof(ClientViewModel.Phone1));

        var phone1Label = new Label();
        phone1Label.SetBinding(Label.TextProperty, nameof(ClientViewModel.Phone1Formatted));

        var sms1Button = new Button { Text = "SMS" };
        sms1Button.SetBinding(IsVisibleProperty, new Binding(nameof(ClientViewModel.Phone1), converter: notEmpty));
        sms1Button.SetBinding(Button.CommandProperty, nameof(ClientViewModel.SendSMS1Command));

        var call1Button = new Button { Text = "Call" };
        call1Button.SetBinding(IsVisibleProperty, new Binding(nameof(ClientViewModel.Phone1), converter: notEmpty));
        call1Button.SetBinding(Button.CommandProperty, nameof(ClientViewModel.Phone1Command));

        layout.Add(BuildRow(phone1Entry, sms1Button, call1Button));
        // The formatted-number label is added below the row rather than inside it, so it spans the
        // full width.
        layout.Add(phone1Label);

        // Phone 2
        var phone2Entry = new Entry { Keyboard = Keyboard.Telephone };
        phone2Entry.SetBinding(Entry.TextProperty, nameof(ClientViewModel.Phone2));

        var phone2Label = new Label();
        phone2Label.SetBinding(Label.TextProperty, nameof(ClientViewModel.Phone2Formatted));

        var sms2Button = new Button { Text = "SMS" };
        sms2Button.SetBinding(IsVisibleProperty, new Binding(nameof(ClientViewModel.Phone2), converter: notEmpty));
        sms2Button.SetBinding(Button.CommandProperty, nameof(ClientViewModel.SendSMS2Command));

        var call2Button = new Button { Text = "Call" };
        call2Button.SetBinding(IsVisibleProperty, new Binding(nameof(ClientViewModel.Phone2), converter: notEmpty));
        call2Button.SetBinding(Button.CommandProperty, nameof(ClientViewModel.Phone2Command));

        layout.Add(BuildRow(phone2Entry, sms2Button, call2Button));
        layout.Add(phone2Label);

        // Comment
        var commentEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
        commentEditor.SetBinding(Editor.TextProperty, nameof(ClientViewModel.ContactComment));

        var commentLabel = new Label();
        // The label binds to the same property as the editor, so it mirrors what is typed above
        // it.
        commentLabel.SetBinding(Label.TextProperty, nameof(ClientViewModel.ContactComment));

        layout.Add(commentEditor);
        layout.Add(commentLabel);

        Content = layout;
    }

    /// <summary>
    /// Gives the main view a star column that takes the leftover width, then appends one auto-sized
    /// column per action in order. For example, one main view and two actions give Star, Auto,
    /// Auto, with the actions in columns 1 and 2. With no actions the row has a single column.
    /// </summary>
    private static Grid BuildRow(View main, params View[] actions)
    {
        var row = new Grid { ColumnSpacing = 4 };
        row.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        row.Add(main, 0, 0);

        for (var i = 0; i < actions.Length; i++)
        {
            row.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            // The i + 1 offset skips column 0, which holds the main view.
            row.Add(actions[i], i + 1, 0);
        }

        return row;
    }
}
