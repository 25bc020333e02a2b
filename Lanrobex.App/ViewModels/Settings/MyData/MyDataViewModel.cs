/*
 * Drives the settings page for exporting, resetting and purging the user's data. Export shows an
 * options popup, waits for it to close, runs the export with the chosen format and client filter,
 * and remembers the resulting file path. The download, share and open commands then act on that
 * path. Reset needs connectivity and a confirmation popup before the organisation's data is reset
 * online. Purge asks for confirmation, empties the local database, logs out and returns to the
 * login page.
 */
using Lanrobex.App.Services.Export;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Application.Exceptions;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Application.Resources;
using Lanrobex.App.Extensions;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Views.Settings.MyData;
namespace Lanrobex.App.ViewModels.Settings.MyData;

public class MyDataViewModel : ViewModelBase
{
    public MyDataViewModel()
    {

    }
    /// <summary>
    /// Only toggles IsBusy; nothing is loaded.
    /// </summary>
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {

        }
        finally
        {
            IsBusy = false;
        }
    }
    /// <summary>
    /// Set only around the export call itself, separately from IsBusy, so the popup phase does not
    /// count as exporting.
    /// </summary>
    private bool isExporting;
    public bool IsExporting
    {
        get => isExporting;
        set
        {
            SetProperty(ref isExporting, value);
        }
    }
    /// <summary>
    /// Last exported file path
    /// </summary>
    private string? lastExportedFilePath;
    /// <summary>
    /// Keeps the previous path when a later export fails, because it is assigned only after a
    /// non-null result.
    /// </summary>
    public string? LastExportedFilePath
    {
        get => lastExportedFilePath;
        set
        {
            SetProperty(ref lastExportedFilePath, value);
        }
    }
    public ICommand ExportCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var popUpOption = new PopupExportOptions();
            await NavigationService.PushPopupAsync(popUpOption, true);
            var popupResult = await popUpOption.PopupClosedTask;
            // Only Cancel aborts; any other popup result goes on to the export.
            if (popupResult == OKCancelEnum.Cancel)
            {
                return;
            }
            // GetResult throws for an unknown format string before IsExporting is set, and the
            // outer catch passes that error to ExceptionService.
            var (exportFormat, includeDisabledClients) = popUpOption.ViewModel.GetResult();
            IsExporting = true;
            try
            {
                var result = await ExportService.ExportAllAsync(exportFormat, includeDisabledClients);
                // A null path throws here, inside the inner try, so the finally still resets
                // IsExporting before the outer catch reports the error.
                LastExportedFilePath = result ?? throw new UnexpectedResultException("Not file exported");

            }
            finally
            {
                IsExporting = false;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
    /// <summary>
    /// Uses whatever path the last successful export stored, which is null before any export has
    /// run.
    /// </summary>
    public ICommand DownloadExportFileCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var result = await OpenUrlService.DownloadFileAsync(LastExportedFilePath);



        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }

    });

    /// <summary>
    /// Share last exported file 
    /// </summary>
    public ICommand ShareExportFileCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.ShareFileAsync(LastExportedFilePath);

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }

    });

    /// <summary>
    /// Open last exported file in default application
    /// </summary>
    public ICommand OpenExportFileCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.OpenFileAsync(LastExportedFilePath);

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }

    });
    /// <summary>
    /// Connectivity is checked before the popup, so an offline user never reaches the confirmation.
    /// Only the Confirmed result triggers ResetDataConfirmed; any other close does nothing.
    /// </summary>
    public ICommand ResetCommand => new AsyncRelayCommand(async () =>
    {

        IsBusy = true;
        try
        {
            var isOnline = await AssertOnlineAsync();
            if (!isOnline)
            {
                return;
            }
            await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync("PopUpResetData");
            var popUpResetData = new _PopUpResetData();
            await NavigationService.PushPopupAsync(popUpResetData, true);
            var popupResult = await popUpResetData.PopupClosedTask;
            if (popupResult == PopUpResetDataViewModel.ResetDataResultEnum.Confirmed)
            {
                await ResetDataConfirmed();
            }

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });
    /// <summary>
    /// Resets the saved account's organisation online and reports success or failure in a dialog.
    /// It has no catch, so exceptions go to the caller, and ResetCommand handles them. Its finally
    /// clears IsBusy before the caller's own finally does.
    /// </summary>
    public async Task ResetDataConfirmed()
    {
        IsBusy = true;
        try
        {
            var account = await AccountService.GetSavedAccountEntityAsync();
            var result = await AccountService.ResetAccountOnlineAsync(account.OrganisationId);

            if (result.Succeeded)
            {
                await DialogService.ShowModalOkAsync(Resources_Strings.MyData_ResetDataCompleted, Resources_Strings.MyData_ResetDataCompletedMessage);
            }
            else
            {
                await DialogService.ShowPopupErrorAsync(
                    Resources_Strings.Generic_Error,
                    Resources_Strings.DeleteAccountForbidden_DeletionFalied, OnExceptionActionEnum.Nothing);
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    public ICommand PurgeCommand => new AsyncRelayCommand(async () =>
    {

        try
        {
            // Confirmation comes first, and IsBusy is raised only after the user accepts.
            var response = await DialogService.ShowModalOkCancelAsync(
                Resources_Strings.MyData_ClearLocalDataConfirmTitle,
                Resources_Strings.MyData_ClearLocalDataConfirmText,
                okText: Resources_Strings.MyData_ClearLocalDataConfirmButtonText,
                okStyleEnum: ButtonStyleEnum.Delete);
            if (response != OKCancelEnum.OK)
            {
                return;
            }
            IsBusy = true;
            try
            {
                // These steps run in this order. If one throws, the later ones are skipped and the
                // error goes to ExceptionService.
                await SQLiteService.PurgeDBContentAsync();
                await AuthentificationService.LogoutAsync();
                await NavigationService.GoToLoginWithoutFingerprintAsync();
            }
            finally
            {
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

}
