/*
 * Shows a time picker as a Mopups popup and reports how it closed. The picker's OK and Cancel
 * buttons, a background tap and the back button each remove the page, and its disappearance
 * completes a task with the recorded result. Callers await PopupClosedTask once the page has
 * appeared, then read SelectedTime, which only Ok changes.
 */
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Mopups.Pages;
using Mopups.Services;
using Syncfusion.Maui.Picker;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Lanrobex.App.Views.Shared.Time;

public partial class PopupTimePicker : PopupPage
{
	public string HeaderText { get; set; }
	public TimeSpan SelectedTime { get; set; }

	private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
	/// <summary>
	/// Starts as Cancel, so a close that never runs Ok reports Cancel.
	/// </summary>
	private OKCancelEnum Result = OKCancelEnum.Cancel;


	public PopupTimePicker(string headerText, TimeSpan selectedTime)
	{
		HeaderText = headerText;
		SelectedTime = selectedTime;
		InitializeComponent();
		BindingContext = this;
		timePicker.SelectedTime = selectedTime;

	}
	protected override void OnAppearing()
	{
		base.OnAppearing();
		// A new source is made each time the page appears, so PopupClosedTask refers to the
		// current showing.
		_taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
	}

	protected override void OnDisappearing()
	{
		gridRoot.CancelAnimationsRecursively();
		base.OnDisappearing();
		// Result is already set here because Ok and Cancel assign it before removing the page.
		_taskCompletionSource.SetResult(Result);
	}

	public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

	protected override bool OnBackgroundClicked()
	{
		Cancel();
		return false;
	}
	protected override bool OnBackButtonPressed()
	{
		Cancel();
		return true;
	}

	private void Cancel()
	{
		Result = OKCancelEnum.Cancel;
		MopupService.Instance.RemovePageAsync(this, true);
	}

	private void Ok(TimeSpan selectedTime)
	{
		SelectedTime = selectedTime;
		Result = OKCancelEnum.OK;
		MopupService.Instance.RemovePageAsync(this, true);
	}



	private void SfPickerTime_OkButtonClicked(object sender, EventArgs e)
	{
		var sfPicker = (SfTimePicker)sender;

		// The picker's current value is passed in, so SelectedTime changes only when OK is
		// pressed.
		Ok(sfPicker.SelectedTime);
	}

	private void SfPickerTime_CancelButtonClicked(object sender, EventArgs e)
	{
		Cancel();
	}
}
