/*
 * Shows an error popup with a title and body, bound to itself so the markup reads its properties.
 * The action passed in sets the BackToLogin, DoNothing and CloseApp flags. Its buttons close every
 * popup, quit the app, or close popups, log out and go to the login page. Tapping the background
 * closes popups and also logs out when BackToLogin is set.
 */
using Lanrobex.App.Services.Authentification;
using Lanrobex.Domain.Enum;
using Mopups.Pages;

namespace Lanrobex.App.Views;

public partial class _PopUpExceptionView : PopupPage
{
    /// <summary>
    /// Resolved from the container on each access rather than stored.
    /// </summary>
    protected IAuthentificationService AuthentificationService => TinyIoC.IoC.Resolve<IAuthentificationService>();

    private string popUpTitle;
    private string popUpBody;
    private bool backToLogin;
    private bool doNothing;
    private bool closeApp;

    public string PopUpTitle { get => popUpTitle; set { popUpTitle = value; OnPropertyChanged(nameof(PopUpTitle)); } }
    public string PopUpBody { get => popUpBody; set { popUpBody = value; OnPropertyChanged(nameof(PopUpBody)); } }
    public bool BackToLogin { get => backToLogin; set { backToLogin = value; OnPropertyChanged(nameof(BackToLogin)); } }
    public bool DoNothing { get => doNothing; set { doNothing = value; OnPropertyChanged(nameof(DoNothing)); } }
    public bool CloseApp { get => closeApp; set { closeApp = value; OnPropertyChanged(nameof(CloseApp)); } }
    public _PopUpExceptionView(string title, string body, OnExceptionActionEnum okAction)
    {
        InitializeComponent();

        BindingContext = this;

        PopUpTitle = title;
        PopUpBody = body;
        // Each flag is true only when okAction equals its value, so any other value leaves all
        // three false.
        BackToLogin = okAction == OnExceptionActionEnum.GoToLogin;
        DoNothing = okAction == OnExceptionActionEnum.Nothing;
        CloseApp = okAction == OnExceptionActionEnum.CloseApp;
    }

    protected override void OnAppearingAnimationBegin()
    {
        base.OnAppearingAnimationBegin();

        // A height request of -1 clears any fixed height so the frame sizes to its content.
        FrameContainer.HeightRequest = -1;
    }

    async void OnBackToLoginButtonTapped(object sender, EventArgs e)
    {
        await CloseAllPopupAsync();
    }
    void OnCloseButtonTapped(object sender, EventArgs e)
    {
        TinyIoC.IoC.Resolve<Services.Navigation.INavigationService>().PopAllPopupsAsync();
    }
    void OnCloseAppButtonTapped(object sender, EventArgs e)
    {
        App.CurrentApp.Quit();
    }

    protected override bool OnBackgroundClicked()
    {
        TinyIoC.IoC.Resolve<Services.Navigation.INavigationService>().PopAllPopupsAsync();
        if(BackToLogin)
        {
            // The task is discarded, so logout and navigation continue after this method returns
            // false.
            _ = CloseAllPopupAsync();
        }
        return false;
    }

    async Task CloseAllPopupAsync()
    {
        await TinyIoC.IoC.Resolve<Services.Navigation.INavigationService>().PopAllPopupsAsync();
        await AuthentificationService.LogoutAsync();
        // Skips navigation when the login page is already current.
        if (Shell.Current.CurrentPage is not Authentication.LoginPage)
        {
            await TinyIoC.IoC.Resolve<Services.Navigation.INavigationService>().GoToLoginWithoutFingerprintAsync();
        }
    }
}
