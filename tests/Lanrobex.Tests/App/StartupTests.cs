/*
 * Starts the app twice on one new data folder and checks that both starts route to login.
 */
using Lanrobex.App.Views.OnBoarding;
using Microsoft.Maui.Controls;
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class StartupTests
{
    [Fact]
    public async Task FirstStart_InitialisesTheDatabase_AndLandsOnLogin_WithTheOnBoarding_SecondStartDoesNot()
    {
        var folder = AppStart.NewDataFolder();

        Assert.Equal("//LoginPage", await AppStart.StartAsync());
        // The first start must create the database under the folder's data directory and then show
        // the on-boarding page modally.
        Assert.True(File.Exists(Path.Combine(folder, "data", "LanrobexPro.db3")));
        Assert.True(await AppStart.WaitForAsync(() => Shell.Current.Navigation.ModalStack.LastOrDefault() is OnBoardingPage, 5));

        Assert.Equal("//LoginPage", await AppStart.StartAsync());
        Assert.False(await AppStart.WaitForAsync(() => Shell.Current.Navigation.ModalStack.Count > 0, 2));
    }
}
