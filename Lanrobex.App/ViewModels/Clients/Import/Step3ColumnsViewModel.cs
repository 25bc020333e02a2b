/*
 * Handles the column mapping step of the import wizard. InitializeAsync reads the chosen file
 * through ImportService and keeps its columns sorted by name. It builds one
 * AssociatedColumnViewModel per supported column, seeded with the proposed file column.
 * ValidateAllAsync saves and checks the current mapping before the wizard moves to step 4.
 * GetAssociatedColumns turns Items into the mapping that step 4 and the import use. The helpers at
 * the end compute category captions and expansion for the view.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Import;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Storage;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Color = Microsoft.Maui.Graphics.Color;

namespace Lanrobex.App.ViewModels.Clients.Import
{
	public class Step3ColumnsViewModel : ViewModelBase
	{
		private List<AssociatedColumnViewModel> items = [];
		public List<AssociatedColumnViewModel> Items
		{
			get => items;
			set => SetProperty(ref items, value);
		}

		private ObservableCollection<FileColumn> allFileColumns = [];
		public ObservableCollection<FileColumn> AllFileColumns
		{
			get => allFileColumns;
			set => SetProperty(ref allFileColumns, value);
		}

		public string SelectedFileName => SelectedFile?.FileName;

		private FileResult? selectedFile;
		public FileResult? SelectedFile
		{
			get => selectedFile;
			// Also raises a change for SelectedFileName, which is derived from the file and has no
			// setter of its own.
			set
			{
				SetProperty(ref selectedFile, value);
				OnPropertyChanged(nameof(Step3ColumnsViewModel.SelectedFileName));
			}
		}

		public async Task<bool> ValidateAllAsync()
		{
			// Save AssociatedColumns
			var importResult = await DialogService.ExecuteWithPopupLoadingAsync(async () =>
			{
				// Save AssociatedColumns
				var associatedColumns = GetAssociatedColumns();
				await ImportService.SaveAssociatedColumnsAsync(associatedColumns, AllFileColumns);

				// Validate on import
				return await ImportService.ValidateAssociatedColumnsAsync(SelectedFile, associatedColumns);
			},
			new PopupLoadingViewModel()
			{
				MessageTitle = Resources_Strings.Import_Step3_ValidatingMessage
			});

			// A failed check shows its entries with an Ok button and returns false, which keeps
			// the wizard on this step. A success with entries shows them with Understood and still
			// lets the wizard continue.
			if (!importResult.IsSuccess)
			{
				await ErrorWarningListPage.ShowAsync(Resources_Strings.Import_Error_FileValidationFailed, importResult.ErrorWarnings, Lanrobex.App.ViewModels.Clients.Import.ErrorWarningListViewModel.ButtonsEnum.Ok);
				return false;
			}

			if (importResult.ErrorWarnings.Count > 0)
			{
				await ErrorWarningListPage.ShowAsync(Resources_Strings.Import_Error_FileValidationFailed, importResult.ErrorWarnings, Lanrobex.App.ViewModels.Clients.Import.ErrorWarningListViewModel.ButtonsEnum.Understood);
				return true;
			}

			return true;
		}

		public async Task InitializeAsync(FileResult selectedFile)
		{
			IsBusy = true;
			// The popup is opened before the try so the finally block always removes it.
			// IsInitialized is set even if reading the file fails.
			var popupLoading = await DialogService.ShowPopupLoadingAsync(new PopupLoadingViewModel()
			{
				MessageTitle = Resources_Strings.Import_Step3_ReadingFileMessage,
				ImageSource = ResourceHelper.GetImageSource("undraw_reading_re_29f8.png")			
			});

			try
			{
				SelectedFile = selectedFile;

				var result = await ImportService.AssociateColumnsAsync(selectedFile);

				AllFileColumns = new ObservableCollection<FileColumn>(result.AllFileColumns.OrderBy(o => o.Name));
				var items = new List<AssociatedColumnViewModel>();

				foreach (var associatedColumn in result.AssociatedColumns)
				{
					var item = new AssociatedColumnViewModel
					{
						SupportedColumn = associatedColumn.SupportedColumn,
						SelectedFileColumn = associatedColumn.FileColumn
					};
					// Changing a row's file column sends CategoryLabelChanged with its category,
					// so the view can refresh that category's label.
					item.PropertyChanged += (sender, e) =>
					{
						if (e.PropertyName == nameof(item.SelectedFileColumn))
						{
							WeakReferenceMessenger.Default.Send(new Base.MessageKeys.CategoryLabelChanged(item.CategoryName), MessageToken);
						}
					};
					items.Add(item);
				}
				// Items is assigned once, after the list is built, so it raises a single change
				// notification.
				Items = items;

				// Use this in CS pages to render properly
				WeakReferenceMessenger.Default.Send(new Base.MessageKeys.ItemsSourceChanged(), MessageToken);
			}
			finally
			{
				await popupLoading.RemovePopupPageSafeAsync();
				IsInitialized = true;
				IsBusy = false;
			}
		}

		public static string CalcCategoryLabel(string? categoryName, IEnumerable<AssociatedColumnViewModel> associatedColumns)
		{
			string categoryLabel = categoryName ?? string.Empty;
			// All is true for an empty group, so a category with no rows also gets the marker. For
			// example, a category whose two rows are both unmapped shows its name followed by the
			// bracketed not-set text.
			if (associatedColumns.All(o => o.SelectedFileColumn == null))
			{
				categoryLabel += " [" + Resources_Strings.Import_Step3_NotSet + "]";
			}
			return categoryLabel;
		}

		public List<AssociatedColumn> GetAssociatedColumns()
		{
			return items.Select(column => new AssociatedColumn
			{
				FileColumn = column.SelectedFileColumn,
				SupportedColumn = column.SupportedColumn,
			}).ToList();
		}

		/// <summary>
		/// Rows without a category name always start expanded. Other categories start expanded only
		/// if at least one of their rows has a file column.
		/// </summary>
		public bool ShouldBeExpandedOnLoad(string? categoryName, IEnumerable<AssociatedColumnViewModel> items)
		{
			if (string.IsNullOrEmpty(categoryName))
				return true;
			return items.Any(vm => vm.SelectedFileColumn != null);
		}
	}
}
