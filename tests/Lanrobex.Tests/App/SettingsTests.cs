/*
 * End-to-end tests that drive the settings screens through their view models, as a user would by
 * running their commands, and then check the result in the server-side store (session.Store) and
 * in the local DAOs. Each test logs in with AppSession.LoggedInAsync, usually opens the settings
 * hub through the shell's command, and moves between pages by running a command and then waiting
 * for the next page's view model. Tap starts a command without awaiting it whenever that command
 * would stay pending while its page or popup is open. AnswerAsync then closes the OK/cancel popup
 * that such a command shows.
 */
using System.Globalization;
using System.Windows.Input;
using Lanrobex.App.Database.Account;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Account;
using Lanrobex.App.ViewModels.Settings.MyData;
using Lanrobex.App.ViewModels.Settings;
using Lanrobex.App.Controls;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Lanrobex.App.ViewModels.Settings.OrganisationFieldConfiguration;
using Lanrobex.App.ViewModels.Settings.Activity;
using Lanrobex.App.ViewModels.Settings.Activity.Popup;
using Lanrobex.App.ViewModels.Settings.Location;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.ViewModels.Settings.PaymentMode;
using Lanrobex.App.ViewModels.Settings.ReservationConfiguration;
using Lanrobex.App.ViewModels.Tutorial;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.ViewModels.Settings.Level;
using Lanrobex.App.ViewModels.Settings.OrganisationImage;
using Lanrobex.App.Views;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Microsoft.Maui.Controls;
using Mopups.Services;
using Xunit;

namespace Lanrobex.Tests.App;

/// <summary>
/// xUnit runs the test classes of one named collection one after another, never in parallel, which
/// these tests need because they all drive the one static Shell.Current, its popup stack and the
/// process-wide culture.
/// </summary>
[Collection("App")]
public class SettingsTests
{
    /// <summary>
    /// This is read again on every access, so it follows whatever shell is current after each
    /// test's login; the cast throws if that shell's BindingContext is not an AppShellViewModel.
    /// </summary>
    private static AppShellViewModel Shell => (AppShellViewModel)Microsoft.Maui.Controls.Shell.Current.BindingContext;

    /// <summary>Runs a command as a tap does, without waiting for the page it opens to close.</summary>
    private static void Tap(ICommand command, object parameter = null) => _ = AppSession.RunAsync(command, parameter);

    /// <summary>Waits for the OK/cancel popup and answers it (OK or cancel); returns its message.</summary>
    private static async Task<string> AnswerAsync(bool ok = true)
    {
        // The popup is opened by a command that was started with Tap, so it can appear after this
        // call begins; the wait polls until it is there.
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null, 10);
        // The throw gives a readable failure, rather than a NullReferenceException, if no popup is
        // present once the wait returns.
        var popup = AppSession.Popup<_PopupOkCancel>() ?? throw new Xunit.Sdk.XunitException("No popup is shown");
        await AppSession.RunAsync(ok ? popup.OkCommand : popup.CancelCommand);
        // The message is read from the same popup object after it has been answered.
        return popup.Message;
    }

    private static async Task<SettingsViewModel> OpenSettingsAsync()
    {
        // This is awaited rather than tapped; only the page that opens next is looked up.
        await AppSession.RunAsync(Shell.SettingsCommand);
        var settings = await AppSession.WaitForPageAsync<SettingsViewModel>();
        // HasActiveActivities only turns true once the hub has loaded its counts, so the
        // assertions that callers make straight away see loaded values.
        await AppStart.WaitForAsync(() => settings.HasActiveActivities && !settings.IsBusy, 10);
        return settings;
    }

    // The settings hub counts what is active; an activity is refused without a name, created, archived,
    // kept while a membership uses it, deleted when nothing does.
    [Fact]
    public async Task Activities_AreCreated_Archived_AndDeletedOnlyWhenUnused()
    {
        var session = await AppSession.LoggedInAsync();
        var settings = await OpenSettingsAsync();
        // The seeded organisation has at least one active activity, offer, payment mode and
        // location, and online booking is off.
        Assert.True(settings.HasActiveActivities && settings.HasActiveOffers && settings.HasActivePaymentModes && settings.HasActiveLocations);
        Assert.False(settings.IsReservationEnabled);

        // Tapped, not awaited, because the list page stays open and the command would not complete
        // while it does.
        Tap(settings.ActivityListCommand);
        var list = await AppSession.WaitForPageAsync<ActivityListViewModel>();
        // The seeded data has five activities; waiting for all five means the list has finished
        // loading before the create command runs.
        await AppStart.WaitForAsync(() => list.Activities.Count == 5);
        Tap(list.CreateActivityCommand);
        var activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        // A save with an empty name is refused with exactly one error, the required-field message
        // formatted with the activity name label.
        await AppSession.RunAsync(activity.SaveCommand);
        Assert.Equal(string.Format(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError, Resources_Strings.Activity_Name), Assert.Single(activity.Name.Errors));

        activity.Name.Value = "Tracking";
        await AppSession.RunAsync(activity.SaveCommand);
        await AppStart.WaitForAsync(() => list.Activities.Any(o => o.Name == "Tracking"));
        var created = list.Activities.Single(o => o.Name == "Tracking");
        // The created id appearing in the server store shows that the save reached the server and
        // was not only added to the list.
        Assert.Contains(session.Store.Alive<ActivityDto>(session.OrganisationId), o => o.Id == created.Id);

        // A membership uses it: the server's check refuses the deletion
        var (organisationId, clientId, membershipId) = (session.OrganisationId, Guid.NewGuid(), Guid.NewGuid());
        // The client, the membership and the membership-to-activity link are written straight into
        // the server store, so the app learns about the use only through the server's check on
        // deletion.
        session.Store.Upsert(organisationId, new ClientDto { Id = clientId, OrganisationId = organisationId, LastName = "Martin", IsEnabled = true });
        session.Store.Upsert(organisationId, new MembershipDto { Id = membershipId, ClientId = clientId, Name = "Card", StartDate = DateTime.Today, IsEnabled = true });
        session.Store.Upsert(organisationId, new MembershipActivityDto { Id = Guid.NewGuid(), MembershipId = membershipId, ActivityId = created.Id, IsEnabled = true });
        // The selected list item is passed as the command parameter, as a tap on that row does.
        Tap(list.ActivitySelectedCommand, created);
        activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        // DeleteCommand is run only once ShowActions is true, meaning the page has loaded the
        // activity.
        await AppStart.WaitForAsync(() => activity.ShowActions);
        Tap(activity.DeleteCommand);
        // The popup reports the usage count, 1 for the single membership, and the activity stays
        // undeleted on the server.
        Assert.Equal(string.Format(Resources_Strings.ActivityList_UsageByClientDescriptionFormat, 1), await AnswerAsync());
        Assert.False(session.Store.Find<ActivityDto>(session.OrganisationId, created.Id).IsDeleted);

        // Archiving asks for confirmation first; after OK, the view model and the stored row both
        // show the activity as disabled.
        Tap(activity.ArchiveUnarchiveCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => !activity.IsEnabled);
        Assert.False(session.Store.Find<ActivityDto>(session.OrganisationId, created.Id).IsEnabled);

        // An activity nothing uses is deleted, on the server and in the list
        await Microsoft.Maui.Controls.Shell.Current.Navigation.PopAsync();
        // A seeded activity that no membership or offer in this test refers to, so its deletion
        // succeeds.
        var unused = list.Activities.First(o => o.Name == InitialContent.Activity_5_Name);
        Tap(list.ActivitySelectedCommand, unused);
        activity = await AppSession.WaitForPageAsync<ActivityViewModel>();
        await AppStart.WaitForAsync(() => activity.ShowActions);
        Tap(activity.DeleteCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => list.Activities.All(o => o.Id != unused.Id));
        // Deletion is soft: Find still returns the row, with IsDeleted set, while the list drops
        // it.
        Assert.True(session.Store.Find<ActivityDto>(session.OrganisationId, unused.Id).IsDeleted);
        Assert.DoesNotContain(list.Activities, o => o.Id == unused.Id);
    }

    /// <summary>
    /// Base64 image data handed to ImageCropperResult as if the cropper had produced a new icon.
    /// </summary>
    private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

    // A level icon is added, re-cropped, its deletion refused while a level uses it; a new default puppy
    // level takes over the default (the one a new puppy gets); a default level can't be archived; an unused one is deleted.
    [Fact]
    public async Task Levels_WithTheirIcons_AndTheDefaultPuppyLevel()
    {
        var session = await AppSession.LoggedInAsync();
        var organisationId = session.OrganisationId;
        // Single also asserts that the seeded organisation has exactly one alive image, which
        // later counts depend on.
        var icon = session.Store.Alive<OrganisationImageDto>(organisationId).Single();

        var settings = await OpenSettingsAsync();
        Tap(settings.LevelListCommand);
        var list = await AppSession.WaitForPageAsync<LevelListViewModel>();
        // Six seeded levels; waiting for all of them keeps the create command from running against
        // a half-loaded list.
        await AppStart.WaitForAsync(() => list.Levels.Count == 6);
        Tap(list.CreateLevelCommand);
        var level = await AppSession.WaitForPageAsync<LevelViewModel>();
        // A new level starts with the organisation's only image already chosen as its icon.
        await AppStart.WaitForAsync(() => level.OrganisationImageId == icon.Id);

        Tap(level.ImageClickedCommand);
        var images = await AppSession.WaitForPageAsync<OrganisationImageListViewModel>();
        await AppStart.WaitForAsync(() => images.OrganisationImages.Count == 1);
        // The cropper UI is skipped by calling the save method directly; with no existing image
        // given, it adds a new one.
        await images.SaveNewOrUpdatedAsync(new ImageCropperResult(Png));
        var added = Assert.Single(images.OrganisationImages, o => o.Id != icon.Id);
        // Passing an existing image makes the same method update it in place, which the server
        // row's new base64 content confirms.
        await images.SaveNewOrUpdatedAsync(new ImageCropperResult("AQID"), added);
        Assert.Equal("AQID", session.Store.Find<OrganisationImageDto>(organisationId, added.Id).ImageBase64);
        // Deleting the seeded icon shows two popups in turn, a confirmation and then a refusal
        // naming the puppy level that uses it, so the count stays at 2.
        Tap(images.DeleteCommand, images.OrganisationImages.Single(o => o.Id == icon.Id));
        await AnswerAsync();
        Assert.Equal(string.Format(Resources_Strings.OrganisationImage_AlreadyUsed_LevelFormat, InitialContent.Level_0_Puppy_Name), await AnswerAsync());
        Assert.Equal(2, images.OrganisationImages.Count);
        // Setting the selection and running OK returns the chosen image to the level editor that
        // opened this page.
        images.SelectedOrganisationImage = images.OrganisationImages.Single(o => o.Id == added.Id);
        await AppSession.RunAsync(images.OkCommand);
        await AppStart.WaitForAsync(() => level.OrganisationImageId == added.Id);

        level.Name.Value = "Baby";
        // Inputs hold text; rank 0 is entered as the string "0".
        level.Rank.Value = "0";
        // Executed synchronously because toggling opens no page.
        level.ToggleIsDefaultPuppyCommand.Execute(null);
        await AppSession.RunAsync(level.SaveCommand);
        await AppStart.WaitForAsync(() => list.Levels.Any(o => o.Name == "Baby"));
        // All includes disabled and deleted rows, so Single proves that the previous default puppy
        // level lost the flag when Baby took it.
        var baby = session.Store.All<LevelDto>(organisationId).Single(o => o.IsDefaultPuppy);
        Assert.Equal(("Baby", added.Id), (baby.Name, baby.OrganisationImageId));
        // The service, asked with a date two months back and today, picks the new default level,
        // so new puppies get Baby.
        var newPuppyLevel = await IoC.Resolve<IOrganisationDataService>().GetLevelByDefaultAsync(organisationId, DateTime.Today.AddMonths(-2), DateTime.Today);
        Assert.Equal(baby.Id, newPuppyLevel.Id);

        // The default level can't be archived
        Tap(list.LevelSelectedCommand, list.Levels.Single(o => o.Id == baby.Id));
        level = await AppSession.WaitForPageAsync<LevelViewModel>();
        await AppStart.WaitForAsync(() => level.ShowActions);
        Tap(level.ArchiveUnarchiveCommand);
        // Archiving the default level is refused with the forbidden message, and the stored level
        // stays enabled.
        Assert.Equal(Resources_Strings.Level_ForbiddenDeleteMessage, await AnswerAsync());
        Assert.True(session.Store.Find<LevelDto>(organisationId, baby.Id).IsEnabled);
        await Microsoft.Maui.Controls.Shell.Current.Navigation.PopAsync();

        // An unused level is deleted
        var unused = list.Levels.Single(o => o.Name == InitialContent.Level_4_Adult_Name);
        // The seeded adult level is not used by anything in this test, so its deletion goes
        // through and is stored as a soft delete.
        Tap(list.LevelSelectedCommand, unused);
        level = await AppSession.WaitForPageAsync<LevelViewModel>();
        await AppStart.WaitForAsync(() => level.ShowActions);
        Tap(level.DeleteCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => list.Levels.All(o => o.Id != unused.Id));
        Assert.True(session.Store.Find<LevelDto>(organisationId, unused.Id).IsDeleted);
    }

    /// <summary>Opens a settings item from its list (null: creates one), waits for its page, returns its view model.</summary>
    private static async Task<T> OpenItemAsync<T>(ICommand command, object item = null) where T : class
    {
        // Tapped because commands that open a page would not complete while that page is open.
        Tap(command, item);
        var viewModel = await AppSession.WaitForPageAsync<T>();
        // The cast goes through object because T is only constrained to class; it throws if T is
        // not a ViewModelBase.
        await AppStart.WaitForAsync(() => !((Lanrobex.App.ViewModels.Base.ViewModelBase)(object)viewModel).IsBusy, 10);
        return viewModel;
    }

    // A new default location takes the default; archived, it leaves the appointment editor's choices; deleted.
    [Fact]
    public async Task Locations_CreatedAsDefault_Archived_LeaveTheAppointmentEditor_AndDeleted()
    {
        var session = await AppSession.LoggedInAsync();
        var settings = await OpenSettingsAsync();
        Tap(settings.LocationListCommand);
        var list = await AppSession.WaitForPageAsync<LocationListViewModel>();
        // Park is created as the new default location next to the single seeded one, giving two in
        // the list.
        var location = await OpenItemAsync<LocationViewModel>(list.CreateLocationCommand);
        location.Name.Value = "Park";
        location.Address.Value = "1 Park Road";
        location.ToggleIsDefaultCommand.Execute(null);
        await AppSession.RunAsync(location.SaveCommand);
        await AppStart.WaitForAsync(() => list.Locations.Count == 2);
        // Single over the alive locations with IsDefault proves that the seeded location gave up
        // the default.
        var park = session.Store.Alive<LocationDto>(session.OrganisationId).Single(o => o.IsDefault);
        Assert.Equal(("Park", "1 Park Road"), (park.Name, park.Address));

        // The appointment location editor is built and initialised directly rather than through
        // navigation; the arguments are passed as they stand.
        var editor = new EditAppointmentLocationViewModel();
        await editor.InitializeAsync(false, null, null, false);
        Assert.Contains(editor.Locations, o => o.Value.Id == park.Id);
        location = await OpenItemAsync<LocationViewModel>(list.LocationSelectedCommand, list.Locations.Single(o => o.Id == park.Id));
        Tap(location.ArchiveUnarchiveCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => !location.IsEnabled);
        // Initialising again reloads the choices, and the archived Park is no longer among them,
        // leaving only the seeded location.
        await editor.InitializeAsync(false, null, null, false);
        Assert.Equal([InitialContent.Location_1_Name], editor.Locations.Select(o => o.Value.Name));

        // Deletion runs from the same page right after archiving, so an archived location can
        // still be deleted.
        Tap(location.DeleteCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => list.Locations.Count == 1);
        Assert.True(session.Store.Find<LocationDto>(session.OrganisationId, park.Id).IsDeleted);
    }

    // An offer with an activity and its unit count; archived, deleted with its activities. A payment mode
    // created; its deletion refused while an appointment uses it.
    [Fact]
    public async Task Offers_WithTheirActivities_AndPaymentModes()
    {
        var session = await AppSession.LoggedInAsync();
        var organisationId = session.OrganisationId;
        var settings = await OpenSettingsAsync();
        Tap(settings.OfferListCommand);
        var offers = await AppSession.WaitForPageAsync<OfferListViewModel>();
        var offer = await OpenItemAsync<OfferViewModel>(offers.CreateOfferCommand);
        offer.Name.Value = "Ten walks";
        Tap(offer.AddOfferActivityCommand);
        // The activity picker opens as a popup; adding to SelectedActivities directly stands for
        // ticking a row.
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupActivityListViewModel>() != null);
        var picker = AppSession.Popup<PopupActivityListViewModel>();
        picker.SelectedActivities.Add(picker.Activities.Single(o => o.Name == InitialContent.Activity_3_Name));
        await AppSession.RunAsync(picker.OkCommand);
        await AppStart.WaitForAsync(() => offer.OfferActivityViewModels.Count == 1);
        // HasLimitedUnits is set before the count is entered; the text "10" is stored as the
        // integer 10 on the offer activity row.
        offer.OfferActivityViewModels[0].HasLimitedUnits = true;
        offer.OfferActivityViewModels[0].UnitCount.Value = "10";
        await AppSession.RunAsync(offer.SaveCommand);
        // Three seeded offers plus the new one make four.
        await AppStart.WaitForAsync(() => offers.Offers.Count == 4);
        var saved = session.Store.Alive<OfferDto>(organisationId).Single(o => o.Name == "Ten walks");
        var unit = session.Store.Alive<OfferActivityDto>(organisationId).Single(o => o.OfferId == saved.Id);
        Assert.Equal((InitialContent.Activity_3_Name, 10), (session.Store.Find<ActivityDto>(organisationId, unit.ActivityId).Name, unit.UnitCount));

        offer = await OpenItemAsync<OfferViewModel>(offers.OfferSelectedCommand, offers.Offers.Single(o => o.Id == saved.Id));
        // Reopening the offer shows that the unit count came back from storage as "10".
        Assert.Equal("10", Assert.Single(offer.OfferActivityViewModels).UnitCount.Value);
        Tap(offer.ArchiveUnarchiveCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => !offer.IsEnabled);
        Assert.False(session.Store.Find<OfferDto>(organisationId, saved.Id).IsEnabled);
        Tap(offer.DeleteCommand);
        await AnswerAsync();
        await AppStart.WaitForAsync(() => offers.Offers.Count == 3);
        // Deleting the offer also soft-deletes its offer activity row.
        Assert.True(session.Store.Find<OfferActivityDto>(organisationId, unit.Id).IsDeleted);
        // Pops the navigation stack once before the payment mode list is opened from the settings
        // hub.
        await Microsoft.Maui.Controls.Shell.Current.Navigation.PopAsync();

        Tap(settings.PaymentModeListCommand);
        var modes = await AppSession.WaitForPageAsync<PaymentModeListViewModel>();
        var mode = await OpenItemAsync<PaymentModeViewModel>(modes.CreatePaymentModeCommand);
        mode.Name.Value = "Cheque";
        await AppSession.RunAsync(mode.SaveCommand);
        // Three seeded payment modes plus Cheque make four.
        await AppStart.WaitForAsync(() => modes.PaymentModes.Count == 4);
        var cheque = session.Store.Alive<PaymentModeDto>(organisationId).Single(o => o.Name == "Cheque");
        // An appointment payment row referring to Cheque is written straight into the server
        // store, so only the server knows of the use.
        session.Store.Upsert(organisationId, new RegularAppointmentPaymentModeDto { Id = Guid.NewGuid(), PaymentModeId = cheque.Id, IsEnabled = true });
        mode = await OpenItemAsync<PaymentModeViewModel>(modes.PaymentModeSelectedCommand, modes.PaymentModes.Single(o => o.Id == cheque.Id));
        Tap(mode.DeleteCommand);
        await AnswerAsync();
        // After the confirmation, the second popup refuses the deletion with a count of 1
        // appointment, and the mode is kept.
        Assert.Equal(string.Format(Resources_Strings.PaymentMode_Error_CannotDeleteAppointmentExistsMessage_Format, 1), await AnswerAsync());
        Assert.False(session.Store.Find<PaymentModeDto>(organisationId, cheque.Id).IsDeleted);
    }

    // Online booking enabled, its default delays, quotas and level display stored on the server; the booking
    // page's URL and HTML to share.
    [Fact]
    public async Task ReservationConfiguration_IsStoredOnTheServer_AndTheBookingPageIsShared()
    {
        var session = await AppSession.LoggedInAsync();
        // Each call reads the store again, so every assertion sees the current server state;
        // Single also asserts that the organisation has exactly one configuration.
        ReservationConfigurationDto Stored() => Assert.Single(session.Store.Alive<ReservationConfigurationDto>(session.OrganisationId));
        var settings = await OpenSettingsAsync();
        var configuration = await OpenItemAsync<ReservationConfigurationViewModel>(settings.ReservationConfigurationCommand);
        // The property is set before the tapped command runs, matching a switch whose binding
        // changes before its tap handler fires.
        configuration.IsReservationEnabled = true;
        await AppSession.RunAsync(configuration.IsReservationEnabledTappedCommand);
        Assert.True(Stored().IsReservationEnabled);

        var delay = await OpenItemAsync<DefaultReservationDelayViewModel>(configuration.GoToDefaultReservationDelayPageCommand);
        delay.DefaultHourCountBeforeOpeningReservations.Value = "48";
        await AppSession.RunAsync(delay.SaveCommand);
        // The text "48" is stored as the integer 48.
        Assert.Equal(48, Stored().DefaultHourCountBeforeOpeningReservations);
        var quota = await OpenItemAsync<DefaultReservationQuotaViewModel>(configuration.GoToDefaultReservationQuotaPageCommand);
        quota.QuotaReservationCountPerProspect.Value = "3";
        await AppSession.RunAsync(quota.SaveCommand);
        Assert.Equal(3, Stored().QuotaReservationCountPerProspect);
        var customize = await OpenItemAsync<CustomizeReservationPageViewModel>(configuration.GoToCustomizeReservationPageCommand);
        customize.ShowLevelsToClients = true;
        await AppSession.RunAsync(customize.ShowLevelTappedCommand);
        // Checking the earlier values again shows that saving one setting does not reset the
        // others stored in the same row.
        Assert.True(Stored().ShowLevelsToClients && Stored().IsReservationEnabled && Stored().DefaultHourCountBeforeOpeningReservations == 48);

        var myPage = await OpenItemAsync<MyReservationPageViewModel>(configuration.GoToMyReservationPageCommand);
        Assert.StartsWith("http", myPage.UrlClientConnection);
        // Copy and share are run only to show that they complete without throwing.
        await AppSession.RunAsync(myPage.CopyUrlClientConnectionCommand);
        await AppSession.RunAsync(myPage.ShareUrlClientConnectionCommand);
        var integration = await OpenItemAsync<IntegrationConfigurationViewModel>(myPage.GoToIntegrationPageCommand);
        // The HTML snippet contains the host and port of the booking URL, so it points at the same
        // server.
        Assert.Contains(new Uri(myPage.UrlClientConnection).Authority, integration.HtmlClientConnection.Value);
        Assert.Contains("<", integration.HtmlReservationPage.Value);
        await AppSession.RunAsync(integration.CopyHtmlReservationPageCommand);
    }

    // A client field hidden from the client editor's "more fields" page is hidden in the editor and on the server.
    [Fact]
    public async Task AHiddenClientField_IsHiddenInTheClientEditor()
    {
        var session = await AppSession.LoggedInAsync();

        // An absolute route switches to the clients tab, since this test does not start from the
        // settings hub.
        await Microsoft.Maui.Controls.Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        var clients = await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        var creation = await OpenItemAsync<CreateClientViewModel>(clients.ClientsViewModel.CreateClientCommand);
        // The null-conditional covers the time before the editor view model exists; the wait ends
        // once it exists and shows Address1.
        await AppStart.WaitForAsync(() => creation.EditClientViewModel?.IsVisible_Address1 == true);
        var editor = creation.EditClientViewModel;
        var fields = await OpenItemAsync<OrganisationFieldConfigurationsViewModel>(editor.DisplayMoreFieldsCommand);
        // The organisation has two configurable client fields.
        await AppStart.WaitForAsync(() => fields.OrganisationFieldConfigurations?.Count == 2);
        fields.OrganisationFieldConfigurations.Single(o => o.ColumnName == "Address1").IsVisible = false;
        await AppSession.RunAsync(fields.ApplyCommand);

        await AppStart.WaitForAsync(() => !editor.IsVisible_Address1);
        // Only Address1 is hidden; BirthDate stays visible, so the change reaches just the field
        // that was edited.
        Assert.Equal((false, true), (editor.IsVisible_Address1, editor.IsVisible_BirthDate));
        // All includes deleted rows; Single asserts that there is exactly one Address1
        // configuration and that it is hidden.
        Assert.False(session.Store.All<OrganisationFieldConfigurationDto>(session.OrganisationId).Single(o => o.ColumnName == "Address1").IsVisible);
    }

    // The organisation profile saved on the server and synced back.
    [Fact]
    public async Task OrganisationProfile_IsSavedOnTheServer()
    {
        // The device's region gives the organisation's country and currency at registration; this machine has none (invariant)
        var machineCulture = CultureInfo.DefaultThreadCurrentCulture;
        // Both the default thread culture and the current culture are set to en-GB before login,
        // so registration sees a region.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        var session = await AppSession.LoggedInAsync();
        // Restoring the default keeps threads created later from inheriting en-GB.
        CultureInfo.DefaultThreadCurrentCulture = machineCulture;
        var settings = await OpenSettingsAsync();
        var organisation = await OpenItemAsync<OrganisationViewModel>(settings.OrganisationCommand);
        // The test waits for initialisation so that the loaded values do not overwrite the name
        // and city set below.
        await AppStart.WaitForAsync(() => organisation.IsInitialized);
        organisation.OrganisationName.Value = "Happy Dogs";
        organisation.City.Value = "Lyon";
        await AppSession.RunAsync(organisation.UpdateOrganisationCommand);

        // The organisation row is keyed by the organisation id in both arguments.
        var stored = session.Store.Find<OrganisationDto>(session.OrganisationId, session.OrganisationId);
        Assert.Equal(("Happy Dogs", "Lyon"), (stored.Name, stored.City));
        // The local DAO holding the new name shows that the update was synced back to the device's
        // database.
        Assert.Equal("Happy Dogs", (await new OrganisationDao().FindAsync(session.OrganisationId)).Name);
    }

    // Reset empties the organisation on the server (users and organisation kept); purge empties the local
    // database and logs out.
    [Fact]
    public async Task MyData_ResetEmptiesTheOrganisation_PurgeLogsOut()
    {
        var session = await AppSession.LoggedInAsync();
        var settings = await OpenSettingsAsync();
        var myData = await OpenItemAsync<MyDataViewModel>(settings.MyDataCommand);
        Tap(myData.ResetCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<PopUpResetDataViewModel>() != null);
        var confirmation = AppSession.Popup<PopUpResetDataViewModel>();
        // The reset popup only proceeds when the typed phrase equals the localized confirmation
        // word.
        confirmation.ConfirmationPhrase.Value = Resources_Strings.MyData_ResetDataConfirmWord;
        await AppSession.RunAsync(confirmation.ResetCommand);
        // The popup that closes the reset carries the completion message.
        Assert.Equal(Resources_Strings.MyData_ResetDataCompletedMessage, await AnswerAsync());
        Assert.Empty(session.Store.Alive<ActivityDto>(session.OrganisationId));
        Assert.Empty(session.Store.Alive<LevelDto>(session.OrganisationId));
        // Users and the organisation itself survive the reset; only its content is emptied.
        Assert.NotEmpty(session.Store.Alive<UserDto>(session.OrganisationId));
        Assert.NotNull(session.Store.Alive<OrganisationDto>(session.OrganisationId).Single());
        // IncludeDeleted = false checks that no active activity is left in the local database
        // either.
        Assert.Empty(await new ActivityDao().GetAllAsync(new ActivityFilter { IncludeDeleted = false }));

        Tap(myData.PurgeCommand);
        await AnswerAsync();
        // Purging logs out, which the shell shows by navigating to the login route.
        await AppStart.WaitForAsync(() => AppStart.Location.StartsWith("//LoginPage"));
        Assert.StartsWith("//LoginPage", AppStart.Location);
        // Default filters are used here, and the local user row is gone as well.
        Assert.Empty(await new ActivityDao().GetAllAsync(new ActivityFilter()));
        Assert.Empty(await new LevelDao().GetAllAsync(new LevelFilter()));
        Assert.Null(await new UserDao().FindAsync(session.User.User.Id));
    }

    // The tutorial's checklist ticks the steps the data meets (the seeded offers are not the user's, a group
    // appointment is not an individual one); the contact form, after its warning, and the videos open in the browser.
    [Fact]
    public async Task Tutorial_TicksTheStepsDone_ContactAndVideosOpen()
    {
        var session = await AppSession.LoggedInAsync();
        // A group appointment is seeded on the server for tomorrow at 10:00, lasting 60 minutes,
        // and no individual appointment is seeded.
        session.Store.Upsert(session.OrganisationId, new RegularAppointmentDto { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, Name = "Agility", StartDate = DateTime.Today.AddDays(1).AddHours(10), DurationInMinutes = 60, IsEnabled = true, CreationDate = DateTimeOffset.Now });
        // Syncing brings the appointment into the local database before the tutorial reads it.
        await IoC.Resolve<ISyncService>().SyncWithServerAsync();
        await AppSession.RunAsync(Shell.TutorialCommand);
        // The tutorial command shows a popup, which is read as soon as the command completes.
        var tutorial = AppSession.Popup<PopupTutorialPageViewModel>();
        tutorial.GoToTutorialCommand.Execute(null);
        var checklist = tutorial.TutorialViewModel;
        // Organisation and location are ticked from the seeded data; the seeded offers do not
        // count as the user's own.
        await AppStart.WaitForAsync(() => checklist.IsLocationCompleted);
        Assert.Equal((true, true, false, false, false), (checklist.IsOrganisationCompleted, checklist.IsLocationCompleted, checklist.IsOfferCompleted, checklist.IsCreateClientCompleted, checklist.IsMembershipCompleted));
        // The seeded regular appointment ticks the group step but not the individual one.
        Assert.Equal((true, false), (checklist.IsGroupAppointmentCompleted, checklist.IsIndividualAppointmentCompleted));
        await AppSession.RunAsync(tutorial.CloseCommand);

        // DeviceOutputAsync gathers what the commands send out to the device, such as browser
        // launches, and returns it as text.
        string opened = await Taps.DeviceOutputAsync(async () =>
        {
            // The contact command is started but not awaited because its warning popup holds it;
            // OK is answered first and the command is awaited afterwards.
            var contact = AppSession.RunAsync(Shell.ContactCommand);
            await AppStart.WaitForAsync(() => AppSession.Popup<PopupOkCancelWithControlsViewModel>() != null);
            await AppSession.RunAsync(AppSession.Popup<PopupOkCancelWithControlsViewModel>().OkCommand);
            await contact;
            await AppSession.RunAsync(Shell.OnVideosCommand);
        });
        // Both links start with the first URL of the test server, followed by the contact and
        // videos paths.
        Assert.Contains($"{session.Server.Urls.First()}/contact?message=", opened);
        Assert.Contains($"{session.Server.Urls.First()}/videos", opened);
    }
}
