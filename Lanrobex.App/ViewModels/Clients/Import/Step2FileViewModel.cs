/*
 * Handles the file step of the import wizard. ChooseFileCommand lets the user pick a file of a
 * supported type and asks ImportService whether it can be imported. On success it stores the file,
 * marks it valid and messages the wizard under MessageToken so the wizard moves on.
 * OpenFileCommand and ShareFileCommand both have ImportService generate a file behind a loading
 * popup, then open or share its path. ValidateAll is what the wizard calls before leaving this
 * step.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Import;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Resources_Strings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class Step2FileViewModel : ViewModelBase
    {
        private bool isSelectedFileValid;
        public bool IsSelectedFileValid
        {
            get => isSelectedFileValid;
            set => SetProperty(ref isSelectedFileValid, value);
        }

        private FileResult? selectedFile;
        public FileResult? SelectedFile
        {
            get => selectedFile;
            set => SetProperty(ref selectedFile, value);
        }

        public ICommand ChooseFileCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var fileTypes = ImportService.GetSupportedFileEndings();
                // The same list of endings is given to each of the four platforms, so the picker
                // filters the same way everywhere.
                var filePickerFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.iOS, fileTypes },
                    { DevicePlatform.Android, fileTypes },
                    { DevicePlatform.MacCatalyst, fileTypes },
                    { DevicePlatform.WinUI, fileTypes }
                });

                var pickOptions = new PickOptions()
                {
                    PickerTitle = Resources_Strings.Import_Step2_FilePickerTitle,
                    FileTypes = filePickerFileType
                };

                var pickFileResult = await FilePicker.Default.PickAsync(pickOptions);
                // A null result means the picker was closed without a choice, and nothing changes.
                if (pickFileResult != null)
                {
                    var importResult = await ImportService.CanImportFileAsync(pickFileResult);
                    if (importResult.IsSuccess)
                    {
                        // The file and flag are set before the message is sent, because the wizard
                        // reacts to it by validating this step and passing SelectedFile on to step
                        // 3.
                        SelectedFile = pickFileResult;
                        IsSelectedFileValid = true;
                        WeakReferenceMessenger.Default.Send(new OnImportValidFileChoosen(), MessageToken);
                    }
                    else
					{
						// A rejected file leaves any earlier SelectedFile and IsSelectedFileValid
						// as they were. The reasons are listed with a single Close button.
						await ErrorWarningListPage.ShowAsync(Resources_Strings.Import_Error_InvalidFileTitle, importResult.ErrorWarnings, ErrorWarningListViewModel.ButtonsEnum.Close);
					}
                }
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public ICommand OpenFileCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The popup stays up while the file is generated, and the returned path is then
                // handed to OpenUrlService.
                var filePath = await DialogService.ExecuteWithPopupLoadingAsync(async () =>
                {
					return await ImportService.GenerateDummyFileAsync();
				},
					new PopupLoadingViewModel()
					{
						MessageTitle = Resources_Strings.Import_Step2_LoadingMessage,
						ImageSource = ResourceHelper.GetImageSource("undraw_studying_re_deca.png")
					}
				);
				await OpenUrlService.OpenFileAsync(filePath);
			}
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public ICommand ShareFileCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var filePath = await DialogService.ExecuteWithPopupLoadingAsync(async () =>
                {
                    return await ImportService.GenerateDummyFileAsync();
                },
                    new PopupLoadingViewModel()
                    {
                        MessageTitle = Resources_Strings.Import_Step2_LoadingMessage,
                        ImageSource = ResourceHelper.GetImageSource("undraw_studying_re_deca.png")
                    }
                );
                await OpenUrlService.ShareFileAsync(filePath);
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public bool ValidateAll()
        {
            // A snackbar explains the refusal; the result is simply the flag set by
            // ChooseFileCommand.
            if (!IsSelectedFileValid)
                DialogService.ShowSnackBar(Resources_Strings.Error_NoValidSelectedFile);
            return IsSelectedFileValid;
        }

        /// <summary>
        /// There is nothing to prepare here; the wizard calls it when moving from step 1.
        /// </summary>
        public async Task InitializeAsync()
        {
            await Task.CompletedTask;
        }
    }
}
