/*
 * Shows a modal popup with an optional banner and sub-image that offers OK and, optionally,
 * Cancel, then reports which one closed it as an awaitable result. The constructor fills the
 * backing fields directly and then makes the page its own BindingContext, so the XAML bindings
 * read these properties. Each button first records Result, then runs a caller-supplied action or,
 * if none was given, removes the popup through the navigation service. The completion source is
 * created when the page appears and completed with Result when it disappears, so PopupClosedTask
 * is only usable after the popup has been shown.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Mopups.Pages;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _PopupOkCancelWithBanner : PopupPage
{
    #region Attributes

    /// <summary>
    /// Starts as Cancel, so a popup that closes without OK being run reports Cancel.
    /// </summary>
    OKCancelEnum Result = OKCancelEnum.Cancel;
    private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    private Style okButtonStyle;
    private string titleMessage;
    private string message;
    private bool showCancel;
    private ICommand okCommand;
    private ICommand cancelCommand;
    string okText;
    string cancelText;
    ImageSource bannerSource;
    ImageSource subImageSource;

    #endregion

    /// <summary>
    /// Returns null until OnAppearing has run, so callers must read it only after pushing the
    /// popup.
    /// </summary>
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    public Style OkButtonStyle
    {
        get => okButtonStyle;
        set
        {
            okButtonStyle = value;
            OnPropertyChanged(nameof(OkButtonStyle));
        }
    }

    public string TitleMessage
    {
        get => titleMessage;
        set
        {
            titleMessage = value;
            OnPropertyChanged(nameof(TitleMessage));
        }
    }

    public string Message
    {
        get => message;
        set
        {
            message = value;
            OnPropertyChanged(nameof(Message));
        }
    }

    public bool ShowCancel
    {
        get => showCancel;
        set
        {
            showCancel = value;
            OnPropertyChanged(nameof(ShowCancel));
        }
    }

    public ICommand OkCommand
    {
        get => okCommand;
        set
        {
            okCommand = value;
            OnPropertyChanged(nameof(OkCommand));
        }
    }

    public ICommand CancelCommand
    {
        get => cancelCommand;
        set
        {
            cancelCommand = value;
            OnPropertyChanged(nameof(CancelCommand));
        }
    }

    public string OkText
    {
        get => okText;
        set
        {
            okText = value;
            OnPropertyChanged(nameof(OkText));
        }
    }

    public string CancelText
    {
        get => cancelText;
        set
        {
            cancelText = value;
            OnPropertyChanged(nameof(CancelText));
        }
    }

    public ImageSource BannerSource
    {
        get => bannerSource;
        set
        {
            bannerSource = value;
            OnPropertyChanged(nameof(BannerSource));
        }
    }

    public ImageSource SubImageSource
    {
        get => subImageSource;
        set
        {
            subImageSource = value;
            OnPropertyChanged(nameof(SubImageSource));
        }
    }

    public _PopupOkCancelWithBanner(string title, string message, bool showCancel = true,
        Func<Task> okAction = null, Func<Task> cancelAction = null,
        string okText = null, string cancelText = null,
        ImageSource bannerSource = null, ImageSource subImageSource = null,
        ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal)
    {
        InitializeComponent();

        // Fields are written directly, without change notifications, because BindingContext is
        // assigned at the end of the constructor and bindings then read the current values.
        titleMessage = title ?? string.Empty;
        this.message = message ?? string.Empty;
        this.showCancel = showCancel;
        okCommand = new AsyncRelayCommand(async () =>
        {
            Result = OKCancelEnum.OK;
            // When an okAction is supplied, only that action can close the popup, because this
            // branch does not remove the page.
            if (okAction != null)
            {
                await okAction();
            }
            else
                await IoC.Resolve<INavigationService>().RemovePopupPageAsync(this, true);
        });
        cancelCommand = new AsyncRelayCommand(async () =>
        {
            Result = OKCancelEnum.Cancel;
            if (cancelAction != null)
            {
                await cancelAction();
            }
            else
                await IoC.Resolve<INavigationService>().RemovePopupPageAsync(this, true);
        });
        // A null text falls back to the localized generic button label.
        this.okText = okText ?? Resources_Strings.Generic_OK;
        this.cancelText = cancelText ?? Resources_Strings.Generic_Cancel;
        this.subImageSource = subImageSource;
        this.bannerSource = bannerSource;
        okButtonStyle = ResourceHelper.GetButtonStyle(okStyleEnum);
        BindingContext = this;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A new source is created on every appearance, so a popup shown again hands out a new task
        // and leaves the earlier one as it was.
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Completes with whichever value the last command stored in Result.
        _taskCompletionSource.SetResult(Result);
    }

    protected override bool OnBackgroundClicked()
    {
        // A background tap goes through the cancel command, so Result becomes Cancel and any
        // cancelAction runs; returning false stops Mopups from closing the page itself.
        CancelCommand.Execute(null);
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the back press as handled, so the platform does not navigate back;
        // dismissal is left to the cancel command.
        CancelCommand.Execute(null);
        return true;
    }
}
