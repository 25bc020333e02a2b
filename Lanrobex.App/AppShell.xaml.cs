/*
 * Builds the app's whole navigation shell in code: shared shell styles, flyout header and footer,
 * a tabbed group of three main pages, command menu entries and hidden routed pages. The
 * constructor's one call to InitializeComponent does all of this, and the static helpers build
 * each item. Flyout state, flyout behaviour and menu commands are bound by path to the
 * BindingContext. Appearing and disappearing are forwarded to that AppShellViewModel.
 */
using System;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Lanrobex.App.Controls;
using Lanrobex.App.Services;
using Lanrobex.App.ViewModels;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Account;
using Lanrobex.App.Views.Authentication;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.App.Views.DataManagement;
using Lanrobex.App.Views.Dogs.List;
using Lanrobex.App.Views.Planning.List;

namespace Lanrobex.App
{
    public partial class AppShell : Shell
    {
        private AppShell shell;
        private FlyoutHeader flyoutHeader;
        private FlyoutFooter flyoutFooter;
        private FlyoutItem mainFlyoutItem;
        /// <summary>
        /// Set as the first CurrentItem, but only added to Items and given its route by the last
        /// AddHiddenContent call.
        /// </summary>
        private ShellContent startupLoadingPageContent;

        public AppShell()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// async void, so an exception here would escape the caller; it is caught and shown
        /// instead. The cast assumes the BindingContext is an AppShellViewModel.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                if (this.BindingContext != null)
                {
                    await ((AppShellViewModel)this.BindingContext).OnAppearingAsync();
                }
            }
            catch (Exception ex)
            {
                ExceptionService.ShowInvalidOperationException(ex.Message, ex.StackTrace);
            }
        }

        protected override async void OnDisappearing()
        {
            try
            {
                if (this.BindingContext != null)
                {
                    await ((AppShellViewModel)this.BindingContext).OnDisappearingAsync();
                }
            }
            catch (Exception ex)
            {
                ExceptionService.ShowInvalidOperationException(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// GetStaticResource reads Application.Current.Resources, so those keys must be loaded
        /// before this shell is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            this.shell = this;
            this.flyoutHeader = new FlyoutHeader();
            this.flyoutFooter = new FlyoutFooter();
            this.mainFlyoutItem = new FlyoutItem();
            this.startupLoadingPageContent = new ShellContent();

            var resources = new ResourceDictionary();
            this.Resources = resources;

            var baseStyle = new Style(typeof(Element));
            baseStyle.Setters.Add(new Setter { Property = Shell.BackgroundColorProperty, Value = GetStaticResource("BackgroundColor") });
            baseStyle.Setters.Add(new Setter { Property = Shell.ForegroundColorProperty, Value = GetStaticResource("ToolbarItemColor") });
            baseStyle.Setters.Add(new Setter { Property = Shell.TitleColorProperty, Value = Color.FromArgb("#DE000000") });
            baseStyle.Setters.Add(new Setter { Property = Shell.DisabledColorProperty, Value = Color.FromArgb("#B4FFFFFF") });
            baseStyle.Setters.Add(new Setter { Property = Shell.UnselectedColorProperty, Value = Colors.Blue });
            baseStyle.Setters.Add(new Setter { Property = Shell.TabBarBackgroundColorProperty, Value = GetStaticResource("BackgroundColor") });
            baseStyle.Setters.Add(new Setter { Property = Shell.TabBarForegroundColorProperty, Value = Color.FromArgb("#C25400") });
            baseStyle.Setters.Add(new Setter { Property = Shell.TabBarUnselectedColorProperty, Value = Color.FromArgb("#47000000") });
            baseStyle.Setters.Add(new Setter { Property = Shell.TabBarTitleColorProperty, Value = Color.FromArgb("#C25400") });
            resources.Add("BaseStyle", baseStyle);
            resources.Add(new Style(typeof(TabBar)) { BasedOn = baseStyle });
            resources.Add(new Style(typeof(ShellItem)) { BasedOn = baseStyle });
            var defaultShellStyle = new Style(typeof(Element)) { BasedOn = baseStyle };
            resources.Add("DefaultShell", defaultShellStyle);
            var flyoutTemplate = new DataTemplate(this.CreateFlyoutItemTemplateContent);
            resources.Add("FlyoutTemplate", flyoutTemplate);

            this.Title = "LanrobexPro";
            this.CurrentItem = this.startupLoadingPageContent;
            this.SetValue(Shell.FlyoutVerticalScrollModeProperty, ScrollMode.Auto);
            this.SetValue(Shell.FlyoutHeaderBehaviorProperty, FlyoutHeaderBehavior.Scroll);
            this.SetBinding(Shell.FlyoutIsPresentedProperty, "IsFlyoutOpen");
            this.SetValue(Shell.ItemTemplateProperty, flyoutTemplate);
            this.SetValue(Shell.MenuItemTemplateProperty, flyoutTemplate);
            this.FlyoutWidth = DeviceInfo.Idiom == DeviceIdiom.Phone ? -1 : 300;
            this.SetBinding(Shell.FlyoutBehaviorProperty, "FlyoutBehavior");
            this.FlyoutBackdrop = (Brush)GetStaticResource("BackdropColor");
            this.FlyoutHeader = this.flyoutHeader;
            this.FlyoutFooter = this.flyoutFooter;

            this.Items.Add(CreateMenuItem("MenuMobile_Dashboard", "dashboard_24dp_menu.png", "DashboardCommand"));

            this.mainFlyoutItem.Route = "tabRoute";
            this.mainFlyoutItem.FlyoutDisplayOptions = FlyoutDisplayOptions.AsMultipleItems;
            this.mainFlyoutItem.Items.Add(CreateMainContent("PlanningPage", defaultShellStyle, "MenuMobile_Courses", "event_black_24dp.png", "event_black_24dp_menu.png", typeof(PlanningPage)));
            this.mainFlyoutItem.Items.Add(CreateMainContent("DogsPage", defaultShellStyle, "MenuMobile_Dogs", "pets_24px.png", "pets_24px_menu.png", typeof(DogsPage)));
            this.mainFlyoutItem.Items.Add(CreateMainContent("ClientsPage", defaultShellStyle, "MenuMobile_Clients", "face_24px.png", "face_24px_menu.png", typeof(ClientsPage)));
            this.Items.Add(this.mainFlyoutItem);

            this.Items.Add(CreateMenuItem("MenuMobile_Settings", "settings_menu.png", "SettingsCommand"));
            this.Items.Add(CreateTemplatedMenuItem(new DataTemplate(this.CreateMenuTemplateAfterSettings)));
            this.Items.Add(CreateMenuItem("MenuMobile_Contact", "contact_24px_menu.png", "ContactCommand"));
            this.Items.Add(CreateMenuItem("MenuMobile_Videos", "videos_24px_menu.png", "OnVideosCommand"));
            this.Items.Add(CreateMenuItem("MenuMobile_Tutorial", "getting_started_24px_menu.png", "TutorialCommand"));
            this.Items.Add(CreateTemplatedMenuItem(new DataTemplate(this.CreateMenuTemplateAfterTutorial)));
            this.Items.Add(CreateMenuItem("MenuMobile_Logout", "logout_black_24dp_menu.png", "LogoutCommand"));
            this.Items.Add(CreateTemplatedMenuItem(new DataTemplate(this.CreateMenuTemplateAfterLogout)));

            this.AddHiddenContent(new ShellContent(), "AccountPage", typeof(AccountPage));
            this.AddHiddenContent(new ShellContent(), "ForgotPasswordPage", typeof(ForgotPasswordPage));
            this.AddHiddenContent(new ShellContent(), "ResetPasswordPage", typeof(ResetPasswordPage));
            this.AddHiddenContent(new ShellContent(), "EmailValidatedPage", typeof(EmailValidatedPage));
            this.AddHiddenContent(new ShellContent(), "RegisterPage", typeof(RegisterPage));
            this.AddHiddenContent(new ShellContent(), "RegisterCompletedPage", typeof(RegisterCompletedPage));
            this.AddHiddenContent(new ShellContent(), "LoginPage", typeof(LoginPage));
            this.AddHiddenContent(new ShellContent(), "WebViewPage", typeof(WebViewPage));
            this.AddHiddenContent(new ShellContent(), "LoginSecurityPage", typeof(LoginSecurityPage));
            this.AddHiddenContent(new ShellContent(), "UserSelectorPage", typeof(UserSelectorPage));
            this.AddHiddenContent(this.startupLoadingPageContent, "StartupLoadingPage", typeof(StartupLoadingPage));
            this.AddHiddenContent(new ShellContent(), "DataLoadingPage", typeof(DataLoadingPage));
        }

        private void AddHiddenContent(ShellContent content, string route, Type pageType)
        {
            // Hidden from the flyout but still in Items, so the page stays reachable by its route.
            content.FlyoutItemIsVisible = false;
            content.Route = route;
            content.ContentTemplate = new DataTemplate(pageType);
            this.Items.Add(content);
        }

        /// <summary>
        /// Inside mainFlyoutItem with AsMultipleItems, each content becomes its own flyout entry
        /// and tab.
        /// </summary>
        private static ShellContent CreateMainContent(string route, Style style, string titleKey, string iconFile, string flyoutIconFile, Type pageType)
        {
            var content = new ShellContent();
            content.FlyoutItemIsVisible = true;
            content.Route = route;
            content.Style = style;
            content.SetBinding(BaseShellItem.TitleProperty, Translate(titleKey));
            content.Icon = ImageSource.FromFile(iconFile);
            content.FlyoutIcon = ImageSource.FromFile(flyoutIconFile);
            content.ContentTemplate = new DataTemplate(pageType);
            return content;
        }

        private static MenuItem CreateMenuItem(string textKey, string iconFile, string commandPath)
        {
            var menuItem = new MenuItem();
            menuItem.SetBinding(MenuItem.TextProperty, Translate(textKey));
            menuItem.IconImageSource = ImageSource.FromFile(iconFile);
            // Bound by path, so the command comes from the shell's BindingContext.
            menuItem.SetBinding(MenuItem.CommandProperty, commandPath);
            return menuItem;
        }

        /// <summary>
        /// Has no text or command; only the template supplies what is shown.
        /// </summary>
        private static MenuItem CreateTemplatedMenuItem(DataTemplate template)
        {
            var menuItem = new MenuItem();
            Shell.SetMenuItemTemplate(menuItem, template);
            return menuItem;
        }

        private static BindingBase Translate(string key)
        {
            // No service provider is passed; the extension yields a binding to the localized text
            // for the key.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static object GetStaticResource(string key)
        {
            return Microsoft.Maui.Controls.Application.Current.Resources[key];
        }
    }
}
