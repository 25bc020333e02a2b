/*
 * Shows a date picker in a popup and reports whether the user confirmed or cancelled. Each
 * appearance creates a fresh task source, which is completed with the stored Result when the page
 * disappears, so callers read PopupClosedTask after the popup appears and then SelectedDate. Every
 * close path removes the page after setting Result.
 */
using Lanrobex.Domain.Enum;

using Mopups.Pages;

namespace Lanrobex.App.Views.Shared.Date;

public partial class PopupDatePicker : PopupPage
{
    private TaskCompletionSource<OKCancelEnum>? _taskCompletionSource;

    public string HeaderText {  get; set; }
    public DateTime SelectedDate { get; set; }
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    /// <summary>
    /// Starts as Cancel, so any close that never reaches Ok reports Cancel.
    /// </summary>
    private OKCancelEnum Result = OKCancelEnum.Cancel;

    public PopupDatePicker(string headerText, DateTime selectedDate)
    {
        HeaderText = headerText;
        SelectedDate = selectedDate;

        InitializeComponent();

		this.BindingContext = this;

        // Set after InitializeComponent, because datePicker exists only once the XAML is loaded.
        datePicker.SelectedDate = selectedDate;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        this._taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        this._taskCompletionSource.SetResult(Result);
    }

    protected override bool OnBackgroundClicked()
    {
        Cancel();

        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        Cancel();

        // Returning true marks the back press as handled here.
        return true;
    }

    void Cancel()
    {
        Result = OKCancelEnum.Cancel;

        Mopups.Services.MopupService.Instance.RemovePageAsync(this);
    }
    
    void Ok(DateTime selectedDate)
    {
        SelectedDate = selectedDate;
        Result = OKCancelEnum.OK;

        Mopups.Services.MopupService.Instance.RemovePageAsync(this);
    }

    void SfPickerDate_OkButtonClicked(object sender, EventArgs e)
    {
        // Only an SfDatePicker sender supplies a date; any other sender leaves the popup open.
        if (sender is Syncfusion.Maui.Picker.SfDatePicker datePicker)
        {
            Ok(datePicker.SelectedDate);
        }
    }

    void SfPickerDate_CancelButtonClicked(object sender, EventArgs e)
    {
        Cancel();
    }
}
