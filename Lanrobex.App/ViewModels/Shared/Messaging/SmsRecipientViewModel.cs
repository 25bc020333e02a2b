using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared.Messaging;

/// <summary>
/// A client who can receive an SMS; checked once an individual SMS was composed for them.
/// </summary>
public class SmsRecipientViewModel : ViewModelBase
{
    private bool isChecked;

    public SmsRecipientViewModel(Guid clientId, string fullName, string phone, string contactComment)
    {
        ClientId = clientId;
        FullName = fullName;
        Phone = phone;
        ContactComment = contactComment;
    }

    public Guid ClientId { get; }

    public string FullName { get; }

    public string Phone { get; }

    public string ContactComment { get; }

    /// <summary>
    /// True after an individual SMS was opened for this recipient, or when toggled by hand. It is
    /// the only member that notifies the view.
    /// </summary>
    public bool IsChecked
    {
        get => isChecked;
        set => SetProperty(ref isChecked, value);
    }
}
