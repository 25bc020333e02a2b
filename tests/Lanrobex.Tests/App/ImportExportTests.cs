/*
 * Drives the client import and the data export through the app's own view models and commands, as
 * a user tapping through would. Test workbooks are written with ClosedXML to temporary files and
 * handed to the app's file picker through an environment variable. The import then runs its steps,
 * with the test answering warning pages and popups as they appear. Results are checked in the
 * session's store, the premium service, saved preferences and the files the app writes, which are
 * read back with ClosedXML.
 */
using ClosedXML.Excel;
using Lanrobex.App.Services.DummyData;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Settings;
using Lanrobex.App.ViewModels.Settings.MyData;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.App.Views.Settings.MyData;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Xunit;
using static Lanrobex.App.Services.Import.SupportedColumn;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class ImportExportTests
{
    /// <summary>
    /// Group prefixes for the first dog and first membership columns; GetFullName combines each
    /// with a field label to give the header texts the importer matches.
    /// </summary>
    static readonly string Dog1 = $"{Resources_Strings.Generic_Dog} 1", Membership1 = $"{Resources_Strings.Generic_Membership} 1";
    /// <summary>
    /// Header row of the first import test, in the order of its data rows: three client fields, two
    /// dog names, then the first membership's name, start, end and activities.
    /// </summary>
    static readonly string[] Columns =
    [
        Resources_Strings.FieldLabel_Clients_LastName, Resources_Strings.FieldLabel_Clients_FirstName, Resources_Strings.FieldLabel_Clients_City,
        GetFullName(Dog1, Resources_Strings.FieldLabel_Dogs_Name), GetFullName($"{Resources_Strings.Generic_Dog} 2", Resources_Strings.FieldLabel_Dogs_Name), GetFullName(Membership1, Resources_Strings.FieldLabel_Memberships_Name),
        GetFullName(Membership1, Resources_Strings.FieldLabel_Memberships_StartDate), GetFullName(Membership1, Resources_Strings.FieldLabel_Memberships_EndDate),
        GetFullName(Membership1, Resources_Strings.FieldLabel_Memberships_Activities),
    ];

    // A workbook of two families (client, dogs, membership) and a client without a dog is imported through the four
    // steps; the app warns of the client without a dog, saves all and pushes them; the free tier locks the second dog.
    // A date typed as text is read in the app's date format, with or without leading zeros.
    [Fact]
    public async Task Import_TwoFamiliesAndAClientWithoutDog_AreSavedAndPushed_WithTheNoDogWarning()
    {
        var session = await AppSession.LoggedInAsync();
        string activity = session.Store.Alive<ActivityDto>(session.OrganisationId).First().Name;
        // The rows are a family with two dogs and a dated membership, a family with one dog whose
        // membership start is typed as text, and a client with only a name and city.
        string file = WriteWorkbook(Columns,
            ["Martin", "Paul", "Lyon", "Rex", "Rio", "Agility", DateTime.Today, DateTime.Today.AddMonths(6), $"{activity}=10"],
            ["Durand", "Anne", "Nantes", "Filou", null, "Puppy", "1/12/2026", DateTime.Today.AddMonths(3), null],
            ["Petit", "Luc", "Paris", null, null, null, null, null, null]);

        var import = await OpenImportOnColumnsAsync(file);
        // Every header equals a supported column's full name, so step 3 must have associated each
        // one automatically.
        Assert.All(Columns, column => Assert.Contains(import.Step3ColumnsViewModel.Items, o => o.SupportedColumn.FullName == column && o.SelectedFileColumn?.Name == column));
        // Leaving step 3 validates the rows; the warnings page opens instead of step 4 because one
        // client has no dog.
        await AppSession.RunAsync(import.GoToNextCommand);
        var warnings = await AppSession.WaitForPageAsync<ErrorWarningListViewModel>(20);
        // Expected warning: one client of three without a dog, listed at row 4, since the header
        // takes row 1 and that client is the third data row.
        string noDog = string.Format(Resources_Strings.Import_Warning_NoDogWarningHtmlFormat, 1, 3, "- Luc Petit " + string.Format(Resources_Strings.Import_Warning_AtRow_SingularFormat, "4"));
        Assert.Contains(warnings.Warnings, o => o.ErrorWarning.Message == noDog);
        await AppSession.RunAsync(warnings.OkCommand);
        await AppStart.WaitForAsync(() => import.CurrentStep == 4);
        Assert.Equal(3, import.Step4OptionsViewModel.CreateClientCount);
        await AppSession.RunAsync(import.GoToNextCommand);
        // Starting the import asks for confirmation in an OK/Cancel popup, and saving only follows
        // acceptance.
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null);
        await AppSession.RunAsync(AppSession.Popup<_PopupOkCancel>().OkCommand);

        // Saving and pushing run asynchronously, so the store is polled with the longer timeout of
        // 20 until three alive clients appear.
        Assert.True(await AppStart.WaitForAsync(() => session.Store.Alive<ClientDto>(session.OrganisationId).Count == 3, 20));
        var dogs = session.Store.Alive<DogDto>(session.OrganisationId);
        Assert.Equal(["Filou", "Rex", "Rio"], dogs.Select(o => o.Name).Order());
        var lockedDogs = await IoC.Resolve<IPremiumService>().GetLockedDogsAsync();
        // The first row's two dogs belong to one client, so exactly one of the three dogs is
        // expected in the locked report.
        Assert.Single(dogs, o => lockedDogs.IsLocked(o.Id)); // the free tier's one dog a client
        var memberships = session.Store.Alive<MembershipDto>(session.OrganisationId);
        Assert.Equal(["Agility", "Puppy"], memberships.Select(o => o.Name).Order());
        // An activities cell of the activity's name, an equals sign and 10 gives that membership
        // an activity row with 10 remaining units.
        Assert.Contains(session.Store.Alive<MembershipActivityDto>(session.OrganisationId), o => o.MembershipId == memberships.Single(m => m.Name == "Agility").Id && o.RemainingUnitCount == 10);
        // The text cell has no leading zeros and is expected to be read day first.
        Assert.Equal(new DateTime(2026, 12, 1), memberships.Single(m => m.Name == "Puppy").StartDate.Date); // a text date in the app's format
        // The column choices are remembered for the next file
        string city = Resources_Strings.FieldLabel_Clients_City.ToLowerNoAccent();
        // Both the preference key and its stored value use the city label lowered and stripped of
        // accents, the name of the file column that carried it.
        Assert.Equal(city, Microsoft.Maui.Storage.Preferences.Get($"Import_{city}", null));
    }

    // A file without the first-name column is refused with the app's error; the template is a workbook of the supported columns.
    [Fact]
    public async Task Import_RefusesAFileMissingARequiredColumn_AndTheTemplateIsAWorkbookOfTheColumns()
    {
        await AppSession.LoggedInAsync();
        // The file has only a last-name column and an unknown one, so the required first-name
        // column is absent.
        string file = WriteWorkbook([Resources_Strings.FieldLabel_Clients_LastName, "Phone"], ["Martin", "0600000000"]);

        var import = await OpenImportOnColumnsAsync(file);
        await AppSession.RunAsync(import.GoToNextCommand);
        var errors = await AppSession.WaitForPageAsync<ErrorWarningListViewModel>(20);
        Assert.Equal(string.Format(Resources_Strings.Import_Error_RequiredColumnsNotDefined, Resources_Strings.FieldLabel_Clients_FirstName), errors.Errors.Single().ErrorWarning.Message);
        await AppSession.RunAsync(errors.OkCommand);
        // Dismissing the error leaves the import on the column step.
        Assert.Equal(3, import.CurrentStep);

        await AppSession.RunAsync(import.GoToPreviousCommand);
        // Back on step 2, opening the template prints its path on the device output after a
        // launcher marker, and that output is captured here.
        string output = await Taps.DeviceOutputAsync(() => AppSession.RunAsync(import.Step2FileViewModel.OpenFileCommand));
        // The trimmed text after the first marker is the template path; if the marker is absent,
        // the index is out of range and the test fails.
        string template = output.Split("[launcher] ")[1].Trim();
        using var workbook = new XLWorkbook(new MemoryStream(File.ReadAllBytes(template)));
        Assert.Equal([Resources_Strings.Import_GeneratedFile_TabDataName, Resources_Strings.Import_GeneratedFile_TabReferenceName], workbook.Worksheets.Select(o => o.Name));
        // The template's header row must equal the supported columns built with the dummy data's
        // largest dog and membership counts.
        var supported = Lanrobex.App.Services.Import.ImportService.BuildSupportedColumns(DummyDataService.DummyData_MaxDogCount, DummyDataService.DummyData_MaxMembershipCount);
        Assert.Equal(supported.Select(o => o.FullName), workbook.Worksheet(1).Row(1).CellsUsed().Select(o => o.GetString()));
        // Row 1 holds the headers, so the last used row is 4.
        Assert.Equal(4, workbook.Worksheet(1).LastRowUsed().RowNumber()); // three sample clients
        Assert.Equal(Resources_Strings.Import_ReferenceData_Breeds, workbook.Worksheet(2).Cell(1, 1).GetString());
    }

    // From the settings, My data exports all data as .xlsx (one sheet, localised headers, a row per client) and as CSV with the same rows; the file opens on the device.
    [Fact]
    public async Task Export_WritesAWorkbookWithLocalisedHeaders_AndACsvOfTheSameRows()
    {
        await AppSession.LoggedInAsync();
        await MembershipTests.OpenNewClientAsync("Martin", "Lyon");
        await MembershipTests.OpenNewClientAsync("Durand", "Nantes");
        _ = AppSession.RunAsync(AppShellViewModel.Current.SettingsCommand);
        var settings = await AppSession.WaitForPageAsync<SettingsViewModel>();
        _ = AppSession.RunAsync(settings.MyDataCommand);
        var myData = await AppSession.WaitForPageAsync<MyDataViewModel>();

        // The Excel export is read back and must hold exactly one sheet.
        string xlsx = await ExportAsync(myData, PopupExportOptionsViewModel.Format_Excel);
        using var workbook = new XLWorkbook(xlsx);
        var sheet = workbook.Worksheets.Single();
        var headers = sheet.Row(1).CellsUsed().Select(o => o.GetString()).ToList();
        Assert.Equal(Resources_Strings.FieldLabel_Clients_LastName, headers[0]);
        Assert.Contains(GetFullName(Dog1, Resources_Strings.FieldLabel_Dogs_Name), headers);
        // Each data row is read over the header width with formatted strings, so empty cells
        // become empty strings and columns stay aligned with the CSV fields.
        var rows = sheet.RowsUsed().Skip(1).Select(row => headers.Select((_, i) => row.Cell(i + 1).GetFormattedString()).ToList()).ToList();
        Assert.Equal(["Durand", "Martin"], rows.Select(o => o[0]).Order());
        Assert.Contains(rows, o => o[0] == "Martin" && o.Contains("Lyon"));

        string csv = await ExportAsync(myData, PopupExportOptionsViewModel.Format_Csv);
        // Fields are split on semicolons, and only the first header-count fields of each line are
        // compared, so trailing extra fields do not fail the test.
        var lines = File.ReadAllLines(csv).Select(o => o.Split(';')).ToList();
        Assert.Equal(headers, lines[0].Take(headers.Count));
        // Rows are joined back and sorted on both sides, so the CSV must carry the workbook's cell
        // texts in any line order.
        Assert.Equal(rows.Select(o => string.Join(";", o)).Order(), lines.Skip(1).Select(o => string.Join(";", o.Take(headers.Count))).Order());

        // The second export replaced the last exported path, so opening it must name the CSV.
        string opened = await Taps.DeviceOutputAsync(() => AppSession.RunAsync(myData.OpenExportFileCommand));
        Assert.Contains(csv, opened);
    }

    /// <summary>
    /// Exports in the given format and returns the written path. The export command stays running
    /// until its options popup is answered, so it is started first and awaited only after the
    /// popup's own export command has run. The file is expected in the app's cache directory.
    /// </summary>
    static async Task<string> ExportAsync(MyDataViewModel myData, string format)
    {
        var exporting = AppSession.RunAsync(myData.ExportCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupExportOptionsViewModel>() != null);
        var options = AppSession.Popup<PopupExportOptionsViewModel>();
        options.SelectedFormat = format;
        await AppSession.RunAsync(options.ExportCommand);
        await exporting;
        Assert.StartsWith(Microsoft.Maui.Storage.FileSystem.CacheDirectory, myData.LastExportedFilePath);
        return myData.LastExportedFilePath;
    }

    /// <summary>From the clients tab's menu, the import page: the file the picker answers is chosen (step 2), its columns associated (step 3).</summary>
    static async Task<ImportViewModel> OpenImportOnColumnsAsync(string file)
    {
        // The test picker answers with the file named by this environment variable.
        Environment.SetEnvironmentVariable("LANROBEX_PICKED_FILE", file);
        await Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        var clients = await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        // The menu command runs while its popup is open, so its task is discarded and the popup is
        // awaited instead.
        _ = AppSession.RunAsync(clients.ShowClientMenuCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<MenuCreatePopupPage>() != null);
        await AppSession.RunAsync(AppSession.Popup<MenuCreatePopupPage>().ImportCommand);
        var import = await AppSession.WaitForPageAsync<ImportViewModel>();
        await AppSession.RunAsync(import.GoToNextCommand);
        await AppStart.WaitForAsync(() => import.CurrentStep == 2);
        await AppSession.RunAsync(import.Step2FileViewModel.ChooseFileCommand);
        // Choosing the file moves the import to step 3 on its own, and its columns are read
        // asynchronously, hence the longer wait.
        Assert.True(await AppStart.WaitForAsync(() => import.CurrentStep == 3 && import.Step3ColumnsViewModel.IsInitialized, 20));
        return import;
    }

    /// <summary>
    /// Writes a one-sheet workbook to a new temporary file, with the headers as row 1 and each row
    /// below, cell by cell from column 1. FromObject keeps value types, so DateTime cells stay
    /// dates while strings such as a typed date stay text; null cells are left blank.
    /// </summary>
    static string WriteWorkbook(string[] headers, params object[][] rows)
    {
        using var workbook = new XLWorkbook();
        var sheet = workbook.AddWorksheet("Clients");
        foreach (var (row, r) in rows.Prepend(headers).Select((row, r) => (row, r)))
            for (int c = 0; c < row.Length; c++)
                sheet.Cell(r + 1, c + 1).Value = XLCellValue.FromObject(row[c]);
        string path = Path.Combine(Path.GetTempPath(), $"import-{Guid.NewGuid():N}.xlsx");
        workbook.SaveAs(path);
        return path;
    }
}
