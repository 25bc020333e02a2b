/*
 * Shows a popup with a title, body text and an optional OK button that opens a web address in the
 * external browser. The page is its own binding context, so each property setter raises a change
 * notification that refreshes the bound layout. Every way out, whether OK, close, a background tap
 * or the back button, pops all open popups through the resolved navigation service, not only this
 * one.
 */
using System;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Mopups.Pages;

namespace Lanrobex.App.Views;

public partial class _PopUpAllowConnectionView : PopupPage
{
  private string popUpTitle;
  private string popUpBody;
  private string urlToOpen;
  private string okButtonText;
  private bool okButtonIsVisible;

  public string PopUpTitle
  {
    get => popUpTitle;
    set
    {
      popUpTitle = value;
      OnPropertyChanged();
    }
  }

  public string PopUpBody
  {
    get => popUpBody;
    set
    {
      popUpBody = value;
      OnPropertyChanged();
    }
  }

  public string UrlToOpen
  {
    get => urlToOpen;
    set
    {
      urlToOpen = value;
      OnPropertyChanged();
    }
  }

  public string OkButtonText
  {
    get => okButtonText;
    set
    {
      okButtonText = value;
      OnPropertyChanged();
    }
  }

  public bool OkButtonIsVisible
  {
    get => okButtonIsVisible;
    set
    {
      okButtonIsVisible = value;
      OnPropertyChanged();
    }
  }

  public _PopUpAllowConnectionView(string title, string body, string urlToOpen, string okButtonText = null)
  {
    InitializeComponent();

    BindingContext = this;

    PopUpTitle = title;
    PopUpBody = body;
    UrlToOpen = urlToOpen;
    OkButtonText = okButtonText;
    // A null or empty button text hides the OK button, so no address can be opened.
    OkButtonIsVisible = !string.IsNullOrEmpty(okButtonText);
  }

  protected override void OnAppearingAnimationBegin()
  {
    base.OnAppearingAnimationBegin();

    // Setting -1 clears any fixed height so the frame sizes to its content as it appears.
    FrameContainer.HeightRequest = -1;
  }

  private void OkButtonTappedAsync(object sender, EventArgs e)
  {
    // The browser launch is not awaited, so the popups close without waiting for it.
    Microsoft.Maui.ApplicationModel.Browser.OpenAsync(UrlToOpen, Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External);

    CloseAllPopup();
  }

  private void OnCloseButtonTapped(object sender, EventArgs e)
  {
    CloseAllPopup();
  }

  protected override bool OnBackgroundClicked()
  {
    CloseAllPopup();

    return false;
  }

  protected override bool OnBackButtonPressed()
  {
    CloseAllPopup();

    // Returning true marks the back press as handled.
    return true;
  }

  private async void CloseAllPopup()
  {
    await IoC.Resolve<INavigationService>().PopAllPopupsAsync(true);
  }
}
