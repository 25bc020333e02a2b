/*
 * Part of an awaitable popup page that edits a message and hands back a ChangedEnum result. When
 * the message loads, the field values are saved once as a Message. On exit, the current view model
 * is converted and compared with that saved copy, and the user must confirm losing any edits.
 * Reply opens another edit page for a new message addressed to the sender.
 */
using Lanrobex.App.ViewModels.Shared.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Helpers;


namespace Lanrobex.App.Views.Shared.Messaging;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditMessagePage : ContentPage, IAwaitablePage<ChangedEnum>
{
	// -----------------------------------------------------------------------
	// Dirty-Check: Felderwerte beim Laden einmalig sichern
	// -----------------------------------------------------------------------
	private void CaptureOriginalValues()
	{
		// An empty or missing list becomes null, so the saved copy holds JSON only when at least
		// one entry exists.
		string? recipientsJson = VM?.SelectedRecipients is { Count: > 0 } r
			? System.Text.Json.JsonSerializer.Serialize(r)
			: null;
		string? attachmentsJson = VM?.SelectedAttachments is { Count: > 0 } a
			? System.Text.Json.JsonSerializer.Serialize(a)
			: null;

		// The saved copy is a Message so that Exit_Clicked can compare it with VmToMessage's
		// output through MessageService.HasChanges.
		_originalMessage = new Domain.Model.OP.Message
		{
			Id               = VM?.Id ?? Guid.Empty,
			Recipients       = recipientsJson,
			Title            = VM?.Title,
			Text             = VM?.Text,
			Attachments      = attachmentsJson,
			Changed          = VM?.Changed ?? Domain.Enum.ChangedEnum.Unchanged,
			ConnectedMeeting = VM?.ConnectedLinkId,
			ConnectedDataset = VM?.DatasetId is { } ds ? ds.ToString() : null
		};
	}

	// -----------------------------------------------------------------------
	// 1. Cancel / Zurück
	// -----------------------------------------------------------------------
	private async void Exit_Clicked(object sender, EventArgs e)
	{
		// Prüfen ob Felder verändert wurden
		if (VM != null && _originalMessage != null)
		{
			// Without a saved copy the page closes without asking.
			var currentMsg = VmToMessage(VM);
			if (MessageService.HasChanges(_originalMessage, currentMsg))
			{
				bool confirmed = await AppService.DisplayYesNoAsync(
					AppResources.EditMessage_UnsavedChanges_Title,
					AppResources.EditMessage_UnsavedChanges_Message);
				if (!confirmed)
					return; // Nutzer will noch edieren
			}
		}

		Navigation.RemovePopupPageAsync(this);
		if (VM is not null)
		{
			// TrySetResult ignores a second close instead of throwing.
			VM.CloseInProgress = true;
			if (tcs != null) tcs.TrySetResult(VM.Changed);
		}
	}

	// -----------------------------------------------------------------------
	// 2. Antworten (Reply) – Neue Nachricht mit Absender als Empfänger
	// -----------------------------------------------------------------------
	private async Task Reply_ButtonTapped()
	{
		if (VM?.Sender == null) return;

		try
		{
			// If no IEditMessagePage is registered, replying silently does nothing.
			var editMessagePage = _ServiceProvider.GetService<IEditMessagePage>();
			if (editMessagePage == null) return;

			// Guid.Empty marks a new message, and its recipients are the sender serialized as a
			// one-element JSON list.
			var replyMessage = new Domain.Model.OP.Message
			{
				Id         = Guid.Empty,
				Recipients = System.Text.Json.JsonSerializer.Serialize(new List<Domain.Model.OP.Person> { VM.Sender })
			};
			editMessagePage.SetForEdit(replyMessage);
			await editMessagePage.Run();
		}
		catch (Exception ex)
		{
			_log?.LogError($"Fehler beim Antworten (EditMessagePage): {ex.Message}");
		}
	}
}
