/*
 * Gathers recipients for a set of clients and lets the user hand a message to the device's SMS or
 * e-mail application. InitializeAsync must run first: it prefills subject and body from an
 * optional suggestion, then looks up each distinct client. For each client it keeps the first
 * phone the account service reports as mobile, plus any non-blank e-mail. The compose commands
 * read those lists together with the Subject and Message values. A group SMS goes to every SMS
 * recipient at once, an individual SMS marks its recipient checked, and any successful hand-off
 * sets Result to Changed. Errors go to the exception service rather than being thrown.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.ViewModels.Shared.Messaging;

/// <summary>
/// View model of the page that messages clients: one group SMS, individual SMS, or one e-mail (recipients in blind copy).
/// </summary>
public class EditMessageViewModel : ViewModelBase
{
    private ObservableCollection<SmsRecipientViewModel> smsRecipients = [];
    private List<string> emailRecipients = [];

    public ValidatableString Subject { get; } = new ValidatableString();

    public ValidatableString Message { get; } = new ValidatableString();

    public ObservableCollection<SmsRecipientViewModel> SmsRecipients
    {
        get => smsRecipients;
        set => SetProperty(ref smsRecipients, value);
    }

    public List<string> EmailRecipients
    {
        get => emailRecipients;
        set => SetProperty(ref emailRecipients, value);
    }

    /// <summary>
    /// <see cref="ChangedEnum.Changed"/> once a message was handed to the SMS or e-mail application.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    public async Task InitializeAsync(IEnumerable<Guid> clientIds, SuggestedMessage suggestedMessage = null)
    {
        IsBusy = true;
        try
        {
            Subject.Value = suggestedMessage?.Subject;
            Message.Value = suggestedMessage?.Message;

            var recipients = new List<SmsRecipientViewModel>();
            var emails = new List<string>();
            // Distinct prevents duplicate recipients when a client id is passed twice; ids whose
            // client is not found are skipped.
            foreach (var clientId in clientIds.Distinct())
            {
                var client = await ClientService.FindAsync(clientId);
                if (client == null)
                    continue;

                // Only non-blank Phone1 and Phone2 are offered, in that order, so Phone1 wins when
                // both are mobile. A client with no mobile number gets no SMS entry but may still
                // receive the e-mail.
                var mobilePhone = (await AccountService.FilterMobilePhonesAsync(new[] { client.Phone1, client.Phone2 }.Where(phone => !string.IsNullOrWhiteSpace(phone)))).FirstOrDefault();
                if (mobilePhone != null)
                {
                    recipients.Add(new SmsRecipientViewModel(client.Id, DisplayHelper.GetFullName(client.FirstName, client.LastName), mobilePhone, client.ContactComment));
                }

                if (!string.IsNullOrWhiteSpace(client.Email))
                {
                    emails.Add(client.Email);
                }
            }

            // Both lists are assigned once after the loop, so bindings see one change each rather
            // than one per client.
            SmsRecipients = new ObservableCollection<SmsRecipientViewModel>(recipients);
            EmailRecipients = emails;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            // Set even when loading failed, in which case the lists keep whatever they last held,
            // which is empty on a first failed load.
            IsInitialized = true;
        }
    }

    public ICommand ComposeGroupSMSCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            if (!SmsRecipients.Any())
            {
                DialogService.ShowSnackBar(Resources_Strings.EditMessage_Both_NoSMSToSend);
                return;
            }

            if (await OpenUrlService.TryOpenSmsAsync(Message.Value, SmsRecipients.Select(recipient => recipient.Phone).ToList()))
            {
                Result = ChangedEnum.Changed;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ComposeIndividualSMSCommand => new AsyncRelayCommand<SmsRecipientViewModel>(async recipient =>
    {
        try
        {
            if (await OpenUrlService.TryOpenSmsAsync(Message.Value, [recipient.Phone]))
            {
                // The recipient is marked only when the SMS application actually opened; the user
                // can also toggle the mark by hand through CheckClickedCommand.
                recipient.IsChecked = true;
                Result = ChangedEnum.Changed;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CheckClickedCommand => new RelayCommand<SmsRecipientViewModel>(recipient => recipient.IsChecked = !recipient.IsChecked);

    public ICommand ComposeEmailCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            if (!EmailRecipients.Any())
            {
                DialogService.ShowSnackBar(Resources_Strings.EditMessage_Both_NoEmailToSend);
                return;
            }

            var emailMessage = new EmailMessage
            {
                Subject = Subject.Value,
                Body = Message.Value,
                Bcc = EmailRecipients
            };

            if (await OpenUrlService.TryOpenEmail(emailMessage))
            {
                Result = ChangedEnum.Changed;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
}
