/*
 * Backs an OK/Cancel popup whose optional text input and check box are configured by the two
 * static builders; the private constructor forces creation through them. Both builders start from
 * Build, which sets title, message, image, and OK button text and style, then add their own
 * control settings. OkCommand checks the input's rules only when the input is visible, then runs
 * the optional validate callback, and shows the first failure instead of closing. Only a full pass
 * sets Result to OK and pops the popup. Cancel, or any close that bypasses OkCommand, leaves
 * Result at Cancel.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// View model of _PopupOkCancelWithControls: an OK/Cancel popup with an input and/or a check box.
/// </summary>
public class PopupOkCancelWithControlsViewModel : ViewModelBase
{
    private string errorMessage;
    private bool isCheckBoxChecked;
    /// <summary>
    /// Optional extra check run on OK after the input rules. It receives the whole view model, so
    /// it can read Input and IsCheckBoxChecked, and the Message of a failed result is shown in the
    /// popup.
    /// </summary>
    private Func<PopupOkCancelWithControlsViewModel, ResultDto> validate;

    private PopupOkCancelWithControlsViewModel()
    {
    }

    public string TitleMessage { get; private set; }

    public string Message { get; private set; }

    public ImageSource ImageSource { get; private set; }

    public InputVisibleEnum IsInputVisible { get; private set; } = InputVisibleEnum.NotVisible;

    public string InputHeaderText { get; private set; }

    public string InputPlaceHolder { get; private set; }

    public Keyboard InputKeyboard { get; private set; } = Keyboard.Default;

    public ValidatableString Input { get; } = new ValidatableString();

    public bool IsCheckBoxVisible { get; private set; }

    public string CheckBoxText { get; private set; }

    public bool IsCheckBoxChecked
    {
        get => isCheckBoxChecked;
        set => SetProperty(ref isCheckBoxChecked, value);
    }

    public string OkButtonText { get; private set; }

    public Style OkButtonStyle { get; private set; }

    public string CancelButtonText { get; private set; } = Resources_Strings.Generic_Cancel;

    public string ErrorMessage
    {
        get => errorMessage;
        set => SetProperty(ref errorMessage, value);
    }

    public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;

    public ICommand OkCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Cleared first, so a message from an earlier failed attempt does not stay on screen
            // after the user corrects the input.
            ErrorMessage = null;
            if (IsInputVisible != InputVisibleEnum.NotVisible && !Input.Validate())
            {
                // Only the first validation error is shown, even when several rules fail.
                ErrorMessage = Input.Errors.FirstOrDefault();
                return;
            }

            // Reached only when the input rules passed, so the callback can rely on a required
            // input being non-empty.
            if (validate != null)
            {
                var validationResult = validate(this);
                if (!validationResult.Succeeded)
                {
                    ErrorMessage = validationResult.Message;
                    return;
                }
            }

            Result = OKCancelEnum.OK;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Popup with an input (a reason, a count...), required or not, optionally checked by <paramref name="validate"/>.
    /// </summary>
    public static PopupOkCancelWithControlsViewModel BuildWithInput(string title, string message, ImageSource imageSource,
        string inputHeaderText, string inputPlaceHolder, string inputValue = null, bool inputIsRequired = false, Keyboard inputKeyboard = null,
        string okText = null, ButtonStyleEnum okButtonStyle = ButtonStyleEnum.Normal,
        Func<PopupOkCancelWithControlsViewModel, ResultDto> validate = null)
    {
        var viewModel = Build(title, message, imageSource, okText, okButtonStyle);
        viewModel.IsInputVisible = InputVisibleEnum.VisibleSingleLine;
        viewModel.InputHeaderText = inputHeaderText;
        viewModel.InputPlaceHolder = inputPlaceHolder;
        viewModel.InputKeyboard = inputKeyboard ?? Keyboard.Default;
        viewModel.Input.Value = inputValue;
        // A rule is added only for a required input; otherwise any check on the typed value is
        // left to the validate callback.
        if (inputIsRequired)
        {
            viewModel.Input.Validations.Add(new IsNotNullOrEmptyRule<string>());
        }
        viewModel.validate = validate;
        return viewModel;
    }

    /// <summary>
    /// Popup with a check box (e.g. "do not display anymore").
    /// </summary>
    public static PopupOkCancelWithControlsViewModel BuildWithCheckBox(string title, string message, ImageSource imageSource,
        string okText, ButtonStyleEnum okButtonStyle, bool isCheckBoxChecked, string checkBoxText)
    {
        var viewModel = Build(title, message, imageSource, okText, okButtonStyle);
        viewModel.IsCheckBoxVisible = true;
        viewModel.IsCheckBoxChecked = isCheckBoxChecked;
        viewModel.CheckBoxText = checkBoxText;
        return viewModel;
    }

    private static PopupOkCancelWithControlsViewModel Build(string title, string message, ImageSource imageSource, string okText, ButtonStyleEnum okButtonStyle)
    {
        // A null okText falls back to the generic OK text, and the button style is resolved from
        // the enum through the resource helper.
        return new PopupOkCancelWithControlsViewModel
        {
            TitleMessage = title,
            Message = message,
            ImageSource = imageSource,
            OkButtonText = okText ?? Resources_Strings.Generic_OK,
            OkButtonStyle = ResourceHelper.GetButtonStyle(okButtonStyle),
        };
    }
}
