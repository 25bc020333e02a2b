/*
 * Builds a message editor for the given clients. The subject and body bind two-way to the view
 * model, and two buttons run its group SMS and e-mail compose commands. The client ids and the
 * optional suggested message go to InitializeAsync as passed.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Shared.Messaging;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.Views.Shared.Messaging;

/// <summary>
/// The page writing a message (SMS or e-mail) to clients, with an optional suggested message (EditMessageViewModel).
/// </summary>
public class EditMessagePage : ContentPage, IAwaitablePage<ChangedEnum>
{
    public EditMessageViewModel ViewModel => BindingContext as EditMessageViewModel;

    public ChangedEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    /// <summary>
    /// suggestedMessage defaults to null when the caller has none.
    /// </summary>
    public EditMessagePage(IEnumerable<Guid> clientIds, SuggestedMessage suggestedMessage = null)
    {
        BindingContext = new EditMessageViewModel();

        var subjectEntry = new Entry();
        // The path reaches the Value property of the Subject object, so typing writes into
        // Subject.Value, not into Subject itself.
        subjectEntry.SetBinding(Entry.TextProperty, "Subject.Value", BindingMode.TwoWay);

        // TextChanges makes the editor grow as the text gets longer.
        var messageEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
        messageEditor.SetBinding(Editor.TextProperty, "Message.Value", BindingMode.TwoWay);

        var groupSmsButton = new Button();
        groupSmsButton.SetBinding(Button.CommandProperty, nameof(EditMessageViewModel.ComposeGroupSMSCommand));

        var emailButton = new Button();
        emailButton.SetBinding(Button.CommandProperty, nameof(EditMessageViewModel.ComposeEmailCommand));

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = new Thickness(20),
                Spacing = 20,
                Children = { subjectEntry, messageEditor, groupSmsButton, emailButton }
            }
        };

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(clientIds, suggestedMessage));
    }
}
