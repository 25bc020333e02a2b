/*
 * Shows a modal popup with a title, either a plain or a formatted message, an optional image and
 * OK/Cancel buttons, and reports which button closed it through a task. The constructors choose
 * the button grid layout, fill the backing fields directly and make the page its own binding
 * context. Each button command records its result, then either runs the caller's async action
 * (with a busy flag and an error snackbar) or removes the popup through the navigation service.
 * OnAppearing creates the completion source and OnDisappearing completes it with the last recorded
 * result, so PopupClosedTask can be read only after the page has appeared.
 */
using System.Windows.Input;
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Pages;
using static Lanrobex.Application.Resources.Resources_Strings;
using Application = Microsoft.Maui.Controls.Application;
using View = Microsoft.Maui.Controls.View;

namespace Lanrobex.App.Views;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class _PopupOkCancel : PopupPage
    {
        /// <summary>
        /// Fallback image size, used when the constructor's imageWidth or imageHeight is null.
        /// </summary>
        public const double DefaultImageWidth = 150;
        public const double DefaultImageHeight = 150;

        /// <summary>
        /// Stays null until OnAppearing runs, and each appearance replaces it; OnDisappearing
        /// completes whichever one is current.
        /// </summary>
        TaskCompletionSource<OKCancelEnum>? _taskCompletionSource;

        /// <summary>
        /// Copied from the constructor and read only by OnBackgroundClicked and
        /// OnBackButtonPressed.
        /// </summary>
        private readonly bool cancelOnBackgroundOrBackButtonPressed;
        private Microsoft.Maui.Controls.Style okButtonStyle;
        private string titleMessage;
        private string message;
        private Microsoft.Maui.Controls.FormattedString formattedMessage;
        private Microsoft.Maui.TextType textType;
        private bool showCancel;
        private ICommand okCommand;
        private ICommand cancelCommand;
        private string okText;
        private string cancelText;
        private Microsoft.Maui.Controls.ImageSource imageSource;
        private bool isPopupBusy;

        /// <summary>
        /// Throws until the page has appeared, because the completion source is created in
        /// OnAppearing rather than in the constructor.
        /// </summary>
        public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource?.Task ?? throw new InvalidOperationException(message: $"Popup should be opened before trying to listen to closed task");

        /// <summary>
        /// Set once in the constructor: two star columns when the buttons sit side by side,
        /// otherwise one column with the buttons stacked in rows.
        /// </summary>
        public ColumnDefinitionCollection ColumnDefinitionsButtons { get; }

        public RowDefinitionCollection RowDefinitionsButtons { get; }

        /// <summary>
        /// The OK button is always placed at row 0, column 0; only the Cancel position depends on
        /// the layout.
        /// </summary>
        public int GridRowButtonOk { get; }

        public int GridColumnButtonOk { get; }

        public int GridRowButtonCancel { get; }

        public int GridColumnButtonCancel { get; }

        /// <summary>
        /// Setters raise change notifications for the XAML bindings, while the constructor writes
        /// the backing fields directly before BindingContext is assigned.
        /// </summary>
        public Style OkButtonStyle
        {
            get => okButtonStyle;
            set
            {
                okButtonStyle = value;
                OnPropertyChanged();
            }
        }


        public string TitleMessage
        {
            get => titleMessage;
            set
            {
                titleMessage = value;
                OnPropertyChanged();
            }
        }


        public string Message
        {
            get => message;
            set
            {
                message = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// The constructors set only one of Message and FormattedMessage and leave the other null.
        /// </summary>
        public FormattedString FormattedMessage
        {
            get => formattedMessage;
            set
            {
                formattedMessage = value;
                OnPropertyChanged();
            }
        }


        public TextType TextType
        {
            get => textType;
            set
            {
                textType = value;
                OnPropertyChanged();
            }
        }


        public bool ShowCancel
        {
            get => showCancel;
            set
            {
                showCancel = value;
                OnPropertyChanged();
            }
        }


        public ICommand OkCommand
        {
            get => okCommand;
            set
            {
                okCommand = value;
                OnPropertyChanged();
            }
        }


        public ICommand CancelCommand
        {
            get => cancelCommand;
            set
            {
                cancelCommand = value;
                OnPropertyChanged();
            }
        }


        public string OkText
        {
            get => okText;
            set
            {
                okText = value;
                OnPropertyChanged();
            }
        }


        public string CancelText
        {
            get => cancelText;
            set
            {
                cancelText = value;
                OnPropertyChanged();
            }
        }


        public ImageSource ImageSource
        {
            get => imageSource;
            set
            {
                imageSource = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// True while ExecuteActionAsync awaits a caller-supplied action, and reset even when that
        /// action throws.
        /// </summary>
        public bool IsPopupBusy
        {
            get => isPopupBusy;
            set
            {
                isPopupBusy = value;
                OnPropertyChanged();
            }
        }


        public double ImageWidth { get; }

        public double ImageHeight { get; }

        /// <summary>
        /// Equals 60% of the main display height, converted from pixels to device-independent units
        /// by dividing by density; for example, 2400 px at density 3 gives 2400 * 0.6 / 3 = 480.
        /// </summary>
        public double MaximumHeight { get; }

        /// <summary>
        /// Plain-text variant; it forwards a null formattedMessage so the shared constructor's
        /// check passes.
        /// </summary>
        public _PopupOkCancel(string title, string message,
            bool showCancel = true,
            Func<Task> okAction = null,
            Func<Task> cancelAction = null,
            string okText = null,
            string cancelText = null,
            ImageSource imageSource = null,
            ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal,
            StackOrientation buttonPanelOrientation = StackOrientation.Horizontal,
            bool cancelOnBackgroundOrBackButtonPressed = true,
            double? imageWidth = null,
            double? imageHeight = null,
            TextType textType = TextType.Text)
            : this(title, message, default, showCancel, okAction, cancelAction, okText, cancelText, imageSource, okStyleEnum, buttonPanelOrientation, cancelOnBackgroundOrBackButtonPressed, imageWidth,imageHeight,textType)
        {
        }

        /// <summary>
        /// Formatted-text variant; it forwards a null message for the same reason.
        /// </summary>
        public _PopupOkCancel(string title, FormattedString formattedMessage,
            bool showCancel = true,
            Func<Task> okAction = null,
            Func<Task> cancelAction = null,
            string okText = null,
            string cancelText = null,
            ImageSource imageSource = null,
            ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal,
            StackOrientation buttonPanelOrientation = StackOrientation.Horizontal,
            bool cancelOnBackgroundOrBackButtonPressed = true,
            double? imageWidth = null,
            double? imageHeight = null,
            TextType textType = TextType.Text)
            : this(title, default, formattedMessage, showCancel, okAction, cancelAction, okText, cancelText, imageSource, okStyleEnum, buttonPanelOrientation, cancelOnBackgroundOrBackButtonPressed, imageWidth,imageHeight,textType)
        {
        }

        /// <summary>
        /// Starts as Cancel, so if the page disappears without either command running, the closed
        /// task reports Cancel.
        /// </summary>
        OKCancelEnum Result = OKCancelEnum.Cancel;

        /// <summary>
        /// Shared constructor behind both public overloads; it does all the layout, defaulting and
        /// command setup.
        /// </summary>
        private _PopupOkCancel(string title, string message, FormattedString formattedMessage,
            bool showCancel = true,
            Func<Task> okAction = null,
            Func<Task> cancelAction = null,
            string okText = null,
            string cancelText = null,
            ImageSource imageSource = null,
            ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal,
            StackOrientation buttonPanelOrientation = StackOrientation.Horizontal,
            bool cancelOnBackgroundOrBackButtonPressed = true,
            double? imageWidth = null,
            double? imageHeight = null,
            TextType textType = TextType.Text)
        {
            InitializeComponent();

            // Supplying both messages is rejected, but supplying neither is allowed and leaves
            // both null.
            if (message is not null && formattedMessage is not null)
            {
                throw new ArgumentException(
                    $"Only one of '{nameof(message)}'' and '{nameof(formattedMessage)}' should be set. Not both.");
            }

            // The buttons go side by side only when the orientation is horizontal and Cancel is
            // shown; a vertical orientation, or a hidden Cancel, stacks Cancel in row 1 below OK.
            if (buttonPanelOrientation is StackOrientation.Horizontal && showCancel is not false)
            {
                ColumnDefinitionsButtons = new ColumnDefinitionCollection
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    }
                };

                RowDefinitionsButtons = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                };

                GridRowButtonOk = 0;
                GridColumnButtonOk = 0;

                GridRowButtonCancel = 0;
                GridColumnButtonCancel = 1;
            }
            else
            {
                ColumnDefinitionsButtons = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    }
                };

                RowDefinitionsButtons = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    },
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                };

                GridRowButtonOk = 0;
                GridColumnButtonOk = 0;

                GridRowButtonCancel = 1;
                GridColumnButtonCancel = 0;
            }
            this.cancelOnBackgroundOrBackButtonPressed = cancelOnBackgroundOrBackButtonPressed;

            // Reads the current main display once, at construction, so a later rotation does not
            // change this value.
            MaximumHeight =
                DeviceDisplay.Current.MainDisplayInfo.Height * 0.6 / DeviceDisplay.Current.MainDisplayInfo.Density;

            // A null size falls back to 150, so passing only a width still gives a height of 150.
            ImageWidth = imageWidth ?? DefaultImageWidth;
            ImageHeight = imageHeight ?? DefaultImageHeight;

            // A null title becomes an empty string, while a null message is kept as null.
            this.titleMessage = title ?? string.Empty;
            this.textType = textType;
            this.message = message;
            this.formattedMessage = formattedMessage;
            this.showCancel = showCancel;

            // Result is set before the action runs, so if that action closes the popup,
            // OnDisappearing reports OK.
            this.okCommand = new AsyncRelayCommand(async () =>
            {
                Result = OKCancelEnum.OK;
                
                if (okAction is not null)
                {
                    await ExecuteActionAsync(okAction);    
                }
                else
                {
                    // With no action, the popup removes itself; when an action is given, this
                    // command does not remove the popup, and closing is left to that action.
                    await IoC.Resolve<INavigationService>().RemovePopupPageAsync(this, true);
                }
            });

            // Mirrors the OK command. The background tap and the back button reuse it, so those
            // paths also record Cancel and run any cancelAction.
            this.cancelCommand = new AsyncRelayCommand(async () =>
            {
                Result = OKCancelEnum.Cancel;
                if (cancelAction is not null)
                {
                    await ExecuteActionAsync(cancelAction);    
                }
                else
                {
                    await IoC.Resolve<INavigationService>().RemovePopupPageAsync(this, true);
                }
            });

            // Null texts fall back to the localized generic OK and Cancel resource strings.
            this.okText = okText ?? Generic_OK;
            this.cancelText = cancelText ?? Generic_Cancel;
            this.imageSource = imageSource;

            // The GetButtonStyle extension maps the enum value to the Style applied to the OK
            // button.
            this.okButtonStyle = okStyleEnum.GetButtonStyle();

            // XAML bindings resolve against this page's own properties, such as
            // ColumnDefinitionsButtons and OkCommand.
            this.BindingContext = this;
        }

        /// <summary>
        /// Wraps a caller action so that an exception is logged and shown as a snackbar instead of
        /// propagating out of the command; the popup is not closed here on failure.
        /// </summary>
        private async Task ExecuteActionAsync(Func<Task> action)
        {
            IsPopupBusy = true;

            try
            {
                await action.Invoke();
            }
            catch (Exception ex)
            {
                await IoC.Resolve<IExceptionService>().LogAndShowSnackBarAsync(Error_SomethingWentWrong, ex);
            }
            finally
            {
                // Runs in finally, so the busy indicator clears whether the action succeeds or
                // throws.
                IsPopupBusy = false;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A fresh source on each appearance means a caller awaiting PopupClosedTask must fetch
            // it after the popup is shown.
            _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Completing the task with Result releases anyone awaiting PopupClosedTask, giving OK
            // or Cancel depending on which command ran last.
            _taskCompletionSource.SetResult(Result);
        }

        /// <summary>
        /// Routes a background tap through the cancel command so Result and any cancel action
        /// behave as if Cancel were pressed; when the flag is false, the tap does nothing here. It
        /// returns false in every case.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            if (cancelOnBackgroundOrBackButtonPressed)
            {
                CancelCommand.Execute(null);
            }

            return false;
        }

        /// <summary>
        /// Returning true marks the back press as handled, so any dismissal happens only through
        /// the cancel command; with the flag false, the back press is swallowed and the popup stays
        /// open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (cancelOnBackgroundOrBackButtonPressed)
            {
                CancelCommand.Execute(null);
            }

            return true;
        }
    }
