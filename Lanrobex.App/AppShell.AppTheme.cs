using Microsoft.Maui.Controls;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.Domain.Exceptions;
using Syncfusion.Maui.Core.Carousel;
using System.ComponentModel;
namespace Lanrobex.App
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
            Application.Current.PropertyChanged += OnAppPropertyChanged;
        }
        private async void OnAppPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AppTheme")
            {
#if ANDROID
        ChangeNavBarColor();
#endif
                if (Session.Instance != null)
                    Session.Instance.User.Settings.Theme =
                    Application.Current.RequestedTheme == AppTheme.Light
                    ? Domain.Enums.EnSettingsTheme.Light
                    : Domain.Enums.EnSettingsTheme.Dark;
            }
        }
#if ANDROID
    protected override void OnAppearing()
    {
       base.OnAppearing();
       ChangeNavBarColor();
    }  

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        ChangeNavBarColor();
    }
#endif
    }
}
