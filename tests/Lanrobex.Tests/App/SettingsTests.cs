using System.Windows.Input;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Settings;
using Lanrobex.App.ViewModels.Settings.Activity;
using Lanrobex.App.Views;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Microsoft.Maui.Controls;
using Mopups.Services;
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class SettingsTests
{
    private static AppShellViewModel Shell => (AppShellViewModel)Microsoft.Maui.Controls.Shell.Current.BindingContext;

    /// <summary>Runs a command as a tap does, without waiting for the page it opens to close.</summary>
    private static void Tap(ICommand command, object parameter = null) => _ = AppSession.RunAsync(command, parameter);

    /// <summary>Waits for the OK/cancel popup and answers it (OK or cancel); returns its message.</summary>
    private static async Task<string> AnswerAsync(bool ok = true)
    {
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null, 10);
        var popup = AppSession.Popup<_PopupOkCancel>() ?? throw new Xunit.Sdk.XunitException("No popup is shown");
        await AppSession.RunAsync(ok ? popup.OkCommand : popup.CancelCommand);
        return popup.Message;
    }

    private static async Task<SettingsViewModel> OpenSettingsAsync()
    {
        await AppSession.RunAsync(Shell.SettingsCommand);
        var settings = await AppSession.WaitForPageAsync<SettingsViewModel>();
        await AppStart.WaitForAsync(() => settings.HasActiveActivities, 10);
        return settings;
    }

    // H1, H2: the settings hub counts what is active; an activity is refused without a name, created, archived,
    // kept while a membership uses it, deleted when nothing does.
    [Fact]
    public async Task Activities_AreCreated_Archived_AndDeletedOnlyWhenUnused()
    {
        var session = await AppSession.LoggedInAsync();
        var settings = await OpenSettingsAsync();
        Assert.True(settings.HasActiveActivities && settings.HasActiveOffers && settings.HasActivePaymentModes && settings.HasActiveLocations);
        Assert.False(settings.IsReservationEnabled);

        Tap(settings.ActivityListCommand);
        var list = await AppSession.WaitForPageAsync<ActivityListViewModel>();
        await AppStart.WaitForAsync(() => list.Activities.Count == 5);
        Tap(list.CreateActivityCommand);
        var activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        await AppSession.RunAsync(activity.SaveCommand);
        Assert.Equal(string.Format(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError, Resources_Strings.Activity_Name), Assert.Single(activity.Name.Errors));

        activity.Name.Value = "Tracking";
        await AppSession.RunAsync(activity.SaveCommand);
        await AppStart.WaitForAsync(() => list.Activities.Any(o => o.Name == "Tracking"));
        var created = list.Activities.Single(o => o.Name == "Tracking");
        Assert.Contains(session.Store.Alive<ActivityDto>(session.OrganisationId), o => o.Id == created.Id);

        // A membership uses it: the server's check refuses the deletion
        var (organisationId, clientId, membershipId) = (session.OrganisationId, Guid.NewGuid(), Guid.NewGuid());
        session.Store.Upsert(organisationId, new ClientDto { Id = clientId, OrganisationId = organisationId, LastName = "Martin", IsEnabled = true });
        session.Store.Upsert(organisationId, new MembershipDto { Id = membershipId, ClientId = clientId, Name = "Card", StartDate = DateTime.Today, IsEnabled = true });
        session.Store.Upsert(organisationId, new MembershipActivityDto { Id = Guid.NewGuid(), MembershipId = membershipId, ActivityId = created.Id, IsEnabled = true });
        Tap(list.ActivitySelectedCommand, created);
        activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        await AppStart.WaitForAsync(() => activity.ShowActions);
        Tap(activity.DeleteCommand);
        Assert.Equal(string.Format(Resources_Strings.ActivityList_UsageByClientDescriptionFormat, 1), await AnswerAsync());
        Assert.False(session.Store.Find<ActivityDto>(session.OrganisationId, created.Id).IsDeleted);

        Tap(activity.ArchiveUnarchiveCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => !activity.IsEnabled);
        Assert.False(session.Store.Find<ActivityDto>(session.OrganisationId, created.Id).IsEnabled);

        // An activity nothing uses is deleted, on the server and in the list
        await Microsoft.Maui.Controls.Shell.Current.Navigation.PopAsync();
        var unused = list.Activities.First(o => o.Name == InitialContent.Activity_5_Name);
        Tap(list.ActivitySelectedCommand, unused);
        activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        await AppStart.WaitForAsync(() => activity.ShowActions);
        Tap(activity.DeleteCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => list.Activities.All(o => o.Id != unused.Id));
        Assert.True(session.Store.Find<ActivityDto>(session.OrganisationId, unused.Id).IsDeleted);
        Assert.DoesNotContain(list.Activities, o => o.Id == unused.Id);
    }
}
