/*
 * Shows a popup that lists colors, lets the user tap one, and reports whether a color was chosen.
 * The constructor sets the bound properties, then calls InitializeComponent and binds the page to
 * itself. Tapping a color stores it and sets Result to OK. The cancel command, a background tap
 * and the back button set Result to Cancel. Each of these paths removes the page through the
 * navigation service, and disappearing completes PopupClosedTask with the stored Result, so
 * callers await that task and then read SelectedColor.
 */
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Maui.Layouts;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Mopups.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using OneOf.Types;

namespace Lanrobex.App.Views;

public partial class _PopupColorPicker : PopupPage
{
    #region Fields
    TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    /// <summary>
    /// Starts as Cancel, so a popup that closes without a color tap reports Cancel.
    /// </summary>
    OKCancelEnum Result = OKCancelEnum.Cancel;
    public string popupTitle;
    public Color selectedColor;
    #endregion

    #region Constructor

    public _PopupColorPicker(List<Color> colors, Color selectedColor, string popupTitle)
    {
        PopupTitle = popupTitle;
        Colors = colors;
        SelectedColor = selectedColor;
        InitializeComponent();
        BindingContext = this;
    }
    #endregion
    #region OnMethods
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The source is created here, so PopupClosedTask is valid only after the page has
        // appeared, and each appearance replaces the source.
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Completes the awaited task with the Result that the last command set.
        _taskCompletionSource.SetResult(Result);
    }
    #endregion

    #region Task
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    #endregion
    #region Bind Properties
    public string PopupTitle
    {
        get => popupTitle;
        set
        {
            if (popupTitle != value)
            {
                popupTitle = value;
                OnPropertyChanged(nameof(PopupTitle));
            }
        }
    }
    public Color SelectedColor
    {
        get => selectedColor;
        set
        {
            if (selectedColor != value)
            {
                selectedColor = value;
                OnPropertyChanged(nameof(SelectedColor));
            }
        }
    }
    public List<Color> Colors { get;}
    #endregion
    #region Command
    public ICommand ColorTappedCommand => new AsyncRelayCommand<Color>(async tappedColor =>
    {
        // Set before the page is removed, so SelectedColor already holds the tapped color when
        // PopupClosedTask completes.
        SelectedColor = tappedColor;
        Result = OKCancelEnum.OK;
        var navigationService = IoC.Resolve<INavigationService>();
        await navigationService.RemovePopupPageAsync(this, true);
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        Result = OKCancelEnum.Cancel;
        var navigationService = IoC.Resolve<INavigationService>();
        await navigationService.RemovePopupPageAsync(this, true);
    });
    #endregion
    #region BackButtonEvents
    protected override bool OnBackgroundClicked()
    {
        // A tap outside the popup takes the same cancel path as the cancel command.
        CancelCommand.Execute(null);
        return false;
    }
    protected override bool OnBackButtonPressed()
    {
        CancelCommand.Execute(null);
        return true; // return true to prevent default back button behavior
    }
    #endregion
}
