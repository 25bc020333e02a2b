using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class AccountTests
{
    [Fact]
    public async Task Register_ThenLogIn_LandsOnThePlanning_AfterTheDataLoadingSync()
    {
        var session = await AppSession.LoggedInAsync();

        Assert.StartsWith("//tabRoute/PlanningPage", AppStart.Location);
    }
}
