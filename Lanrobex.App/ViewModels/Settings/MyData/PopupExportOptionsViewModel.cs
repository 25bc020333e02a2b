/*
 * Backs the export options popup: the user picks a format string and whether disabled clients are
 * included. Export or Cancel then records an OKCancelEnum in Result and closes all popups.
 * GetResult turns the chosen string into an ExportFormatEnum for the caller.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.MyData;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.MyData;

public class PopupExportOptionsViewModel : ViewModelBase
{
    public PopupExportOptionsViewModel()
    {

    }

    /// <summary>
    /// Starts as Cancel, so Result reads Cancel unless the export command has run.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;

    /// <summary>
    /// These are the only two values GetResult accepts; the selection starts at Excel.
    /// </summary>
    public const string Format_Csv = "Csv";
    public const string Format_Excel = "Excel";
    private string selectedFormat = Format_Excel;
    private bool includeDisabledClients;
    public bool IncludeDisabledClients
    {
        get => includeDisabledClients;
        set => SetProperty(ref includeDisabledClients, value);
    }

    public string SelectedFormat
    {
        get => selectedFormat;
        set => SetProperty(ref selectedFormat, value);
    }


    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {

        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopAllPopupsAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }


    });

    public AsyncRelayCommand ExportCommand => new(async () =>
    {
        try
        {
            Result = OKCancelEnum.OK;
            await NavigationService.PopAllPopupsAsync(false);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }

    });

    public (ExportFormatEnum exportFormat, bool includeDisabledClients) GetResult()
    {

        // String == compares ordinally and case-sensitively: Csv maps to Csv, Excel maps to Xlsx,
        // and any other value, such as csv, throws.
        if (SelectedFormat == Format_Csv)
        {
            return (ExportFormatEnum.Csv, IncludeDisabledClients);
        }
        if (SelectedFormat == Format_Excel)
        {
            return (ExportFormatEnum.Xlsx, IncludeDisabledClients);
        }
        throw new InvalidOperationException("Unknown export format selected.");
    }
}
