/*
 * Lets the user pick one organisation image of a given content type, and add, replace or delete
 * images online. InitializeAsync sets the title and content type. The content type decides the
 * recommended resolution and the frame and image sizes the view binds to. It then loads the
 * non-deleted, enabled images of that type and restores the selection by id. Add and Edit open the
 * cropper at the recommended size and send the crop to SaveNewOrUpdatedAsync. That method saves
 * online and then calls InitializeAsync again, so the list is reloaded with the saved image
 * selected. The caller reads Result after the page is closed.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Microsoft.Maui.Graphics;
using Lanrobex.App.Helpers;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Converters;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.ViewModels.Base;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.OrganisationImage
{
   public class OrganisationImageListViewModel : ViewModelBase
   {
      #region ContentType

      private ImageContentTypeEnum contentType;

      public ImageContentTypeEnum ContentType
      {
         get { return contentType; }

         private set
         {
            // SetProperty returns true only when the value really changes. The four size
            // properties are computed from ContentType, so they must be notified here or the view
            // keeps the old sizes.
            if (SetProperty(ref contentType, value))
            {
               OnPropertyChanged(nameof(FrameHeight));
               OnPropertyChanged(nameof(FrameWidth));
               OnPropertyChanged(nameof(ImageHeight));
               OnPropertyChanged(nameof(ImageWidth));
            }
         }
      }

      #endregion

      #region Title

      private string title;

      public string Title
      {
         get { return title; }
         set { SetProperty(ref title, value); }
      }

      #endregion

      #region RecommendedResolution

      private string recommendedResolution;

      public string RecommendedResolution
      {
         get { return recommendedResolution; }
         set { SetProperty(ref recommendedResolution, value); }
      }

      #endregion

      #region FrameHeight

      /// <summary>
      /// All four size properties go through GetUISize, which throws NotImplementedException for
      /// content types other than DogLevel and Appointment.
      /// </summary>
      public double FrameHeight => GetUISize(true).Height;

      #endregion

      #region FrameWidth

      public double FrameWidth => GetUISize(true).Width;

      #endregion

      #region ImageHeight

      public double ImageHeight => GetUISize(false).Height;

      #endregion

      #region ImageWidth

      public double ImageWidth => GetUISize(false).Width;

      #endregion

      #region Constructors

      /// <summary>
      /// The frame is 36 larger than the image in each direction. For example, Appointment gives a
      /// 200x100 image in a 236x136 frame, and DogLevel gives 64x64 inside 100x100.
      /// </summary>
      public Lazy<Size> recommendedDogLevelImageSize = new Lazy<Size>(() => new Size(200, 200));
      public Lazy<Size> recommendedAppointmentImageSize = new Lazy<Size>(() => new Size(500, 250));

      public Lazy<Size> dogLevelWidthSize = new Lazy<Size>(() => new Size(64, 64));
      public Lazy<Size> dogLevelFrameSize = new Lazy<Size>(() => new Size(100, 100));

      public Lazy<Size> appointmentImageWidthSize = new Lazy<Size>(() => new Size(200, 100));
      public Lazy<Size> appointmentImageFrameSize = new Lazy<Size>(() => new Size(236, 136));

      /// <summary>
      /// A plain field, so changes to it do not notify the view.
      /// </summary>
      public OKCancelEnum Result = OKCancelEnum.Cancel;

      public OrganisationImageListViewModel()
      {

      }

      public async Task InitializeAsync(string title, ImageContentTypeEnum contentType, Guid? selectedOrganisationImageId)
      {
         IsBusy = true;

         try
         {
            Title = title;
            // ContentType must be set before GetRecommendedImageSize is called, because that
            // method reads it. For Appointment, RecommendedResolution becomes "500x250".
            ContentType = contentType;

            Size recommendedSize = GetRecommendedImageSize();
            RecommendedResolution = $"{recommendedSize.Width}x{recommendedSize.Height}";

            OrganisationImageFilter organisationImageFilter = new OrganisationImageFilter
            {
               IncludeDeleted = false,
               IncludeDisabled = false,
               ImageContentTypeEnum = contentType
            };

            List<OrganisationImageEntity> organisationImages = await OrganisationDataService.GetAllOrganisationImageAsync(organisationImageFilter);

            // False sorts before true, so images that do not allow updates come first, then images
            // are ordered by DescriptionEn.
            OrganisationImages = new ObservableCollection<OrganisationImageEntity>(organisationImages
               .OrderBy(o => o.AllowUpdate)
               .ThenBy(o => o.DescriptionEn));

            // The selection is searched in the unsorted list, but the collection holds the same
            // entity references, so the selected object is one of the displayed items. A null id
            // leaves nothing selected.
            SelectedOrganisationImage = organisationImages.FirstOrDefault(organisationImage => selectedOrganisationImageId.HasValue && organisationImage.Id == selectedOrganisationImageId.Value);

         }
         catch (Exception exception)
         {
            await ExceptionService.HandleExceptionAsync(exception);
         }
         finally
         {
            // Reset in finally so the busy state also clears after a load failure.
            IsBusy = false;
         }
      }

      #endregion

      public Size GetUISize(bool isFrame)
      {

         // isFrame chooses the outer frame size; otherwise the inner image size is returned.
         switch (ContentType)
         {
            case ImageContentTypeEnum.DogLevel:

               if (!isFrame)
               {
                  return dogLevelWidthSize.Value;
               }

               return dogLevelFrameSize.Value;

            case ImageContentTypeEnum.Appointment:

               if (!isFrame)
               {
                  return appointmentImageWidthSize.Value;
               }

               return appointmentImageFrameSize.Value;

            default:
               throw new NotImplementedException($"Unexpected ContentType '{ContentType}'");
         }
      }

      public Size GetRecommendedImageSize()
      {
         switch (ContentType)
         {
            case ImageContentTypeEnum.DogLevel:
               return recommendedDogLevelImageSize.Value;

            case ImageContentTypeEnum.Appointment:
               return recommendedAppointmentImageSize.Value;

            default:
               throw new NotImplementedException($"Unexpected contentType '{ContentType}'");
         }
      }

      #region Commands

      public ICommand AddCommand => new AsyncRelayCommand<Microsoft.Maui.Controls.VisualElement>(async (visualElement) =>
      {
         try
         {
            bool isOnline = await AssertOnlineAsync();

            if (!isOnline)
               return;

            Size recommended = GetRecommendedImageSize();

            // The minimum and target sizes passed to the cropper are both the recommended size.
            // The callback does not await SaveNewOrUpdatedAsync. That method sets and clears
            // IsBusy and handles its own exceptions.
            ImageCropper.Show((int)recommended.Width, (int)recommended.Height, (int)recommended.Width, (int)recommended.Height, (cropResult) =>
            {
               SaveNewOrUpdatedAsync(cropResult);

            }, visualElement.GetParentPage());
         }
         catch (Exception exception)
         {
            await TinyIoC.IoC.Resolve<IExceptionService>().HandleExceptionAsync(exception);
         }
      });

      public ICommand DeleteCommand => new AsyncRelayCommand<OrganisationImageEntity>(async (organisationImageEntity) =>
      {
         try
         {
            bool isOnline = await AssertOnlineAsync();

            if (!isOnline)
               return;

            // Deleting the last listed image is refused before any confirmation dialog is shown.
            if (OrganisationImages.Count == 1)
            {
               DialogService.ShowSnackBar(Resources_Strings.OrganisationImage_CannotDeleteLastImageMessage);
               return;
            }

            OKCancelEnum result = await DialogService.ShowModalOkCancelAsync(Resources_Strings.OrganisationImage_ConfirmDeleteTitle, Resources_Strings.OrganisationImage_ConfirmDeleteMessage, null, null, Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel, ResourceHelper.GetImageSource("delete.png"));

            if (result != OKCancelEnum.OK)
               return;

            IsBusy = true;

            try
            {
               // The server delete runs first, and the local list changes only if it succeeds.
               Lanrobex.Application.Responses.ResultDto response = await OrganisationDataService.DeleteOrganisationImageOnlineAsync(organisationImageEntity.Id);

               if (response.Succeeded)
               {
                  OrganisationImages.Remove(organisationImageEntity);

                  // If the removed image was the selected one, no item matches its id any more, so
                  // the selection is cleared. Otherwise the selection stays.
                  if (OrganisationImages.Any(o=> o.Id == SelectedOrganisationImage?.Id) == false)
                     SelectedOrganisationImage = null;
               }
               else
               {
                  await DialogService.ShowModalOkAsync(Resources_Strings.OrganisationImage_DeleteFailed, response.Message, null, null, ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
               }
            }
            finally
            {
               IsBusy = false;
            }
         }
         catch (Exception exception)
         {
            await TinyIoC.IoC.Resolve<IExceptionService>().HandleExceptionAsync(exception);
         }
      });

      /// <summary>
      /// The parameter carries both the image to replace and a visual element, which is used to
      /// find the page that hosts the cropper.
      /// </summary>
      public ICommand EditCommand => new AsyncRelayCommand<SelectedOrganisationImage>(async (selectedOrganisationImage) =>
      {
         try
         {
            bool isOnline = await AssertOnlineAsync();

            if (!isOnline)
               return;

            Size recommended = GetRecommendedImageSize();

            ImageCropper.Show((int)recommended.Width, (int)recommended.Height, (int)recommended.Width, (int)recommended.Height, (cropResult) =>
            {
               SaveNewOrUpdatedAsync(cropResult, selectedOrganisationImage.OrganisationImage);

            }, selectedOrganisationImage.VisualElement.GetParentPage());
         }
         catch (Exception exception)
         {
            await TinyIoC.IoC.Resolve<IExceptionService>().HandleExceptionAsync(exception);
         }
      });

      #endregion

      #region SelectedOrganisationImage

      private OrganisationImageEntity selectedOrganisationImage;

      public OrganisationImageEntity SelectedOrganisationImage
      {
         get { return selectedOrganisationImage; }
         set { SetProperty(ref selectedOrganisationImage, value); }
      }

      #endregion

      #region OrganisationImages

      private ObservableCollection<OrganisationImageEntity> organisationImages = new ObservableCollection<OrganisationImageEntity>();

      public ObservableCollection<OrganisationImageEntity> OrganisationImages
      {
         get { return organisationImages; }
         set { SetProperty(ref organisationImages, value); }
      }

      #endregion

      #region CancelCommand

      public ICommand CancelCommand => new AsyncRelayCommand(async () =>
      {
         try
         {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopAsync(true);
         }
         catch (Exception exception)
         {
            await ExceptionService.HandleExceptionAsync(exception);
         }
      });

      #endregion

      #region OkCommand

      public ICommand OkCommand => new AsyncRelayCommand(async () =>
      {
         try
         {
            // OK needs a selection; without one the page stays open and a snackbar explains why.
            if (SelectedOrganisationImage == null)
            {
               DialogService.ShowSnackBar(Resources_Strings.OrganisationImage_NoImageSelected);
               return;
            }

            Result = OKCancelEnum.OK;
            await NavigationService.PopAsync(true);
         }
         catch (Exception exception)
         {
            await ExceptionService.HandleExceptionAsync(exception);
         }
      });

      #endregion

      #region SaveNewOrUpdatedAsync

      public async Task SaveNewOrUpdatedAsync(ImageCropperResult cropResult, OrganisationImageEntity updatedOrganisationImage = null)
      {
         IsBusy = true;

         try
         {
            GetRecommendedImageSize();

            // A null crop result gives a null image string, which is still sent.
            string photoBase64 = cropResult?.ImageBase64;

            OrganisationImageEntity entity = await GetOrganisationImageChangeAsync(updatedOrganisationImage, photoBase64);
            Lanrobex.Application.Responses.ResultDto response = await OrganisationDataService.InsertOrUpdateOrganisationImageOnlineAsync(entity);

            if (response.Succeeded)
            {
               // Reloading with the saved entity's id makes a newly added or replaced image the
               // current selection. InitializeAsync clears IsBusy itself, and the finally below
               // clears it again.
               await InitializeAsync(Title, ContentType, entity.Id);
            }
            else
            {
               await DialogService.ShowModalOkAsync(Resources_Strings.OrganisationImage_InsertOrUpdateFailed, response.Message, null, null, ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
            }
         }
         catch (Exception exception)
         {
            await TinyIoC.IoC.Resolve<IExceptionService>().HandleExceptionAsync(exception);
         }
         finally
         {
            IsBusy = false;
         }
      }

      /// <summary>
      /// Without an existing entity, a new one is built with a fresh id, flagged as a pending
      /// insert, enabled and updatable, with null descriptions and the organisation id of the saved
      /// account. Otherwise the entity passed in is changed in place.
      /// </summary>
      private async Task<DatabaseEntities.OrganisationData.OrganisationImageEntity> GetOrganisationImageChangeAsync(OrganisationImageEntity updatedOrganisationImage, string photoBase64)
      {
         if (updatedOrganisationImage == null)
         {
            Lanrobex.App.DatabaseEntities.Account.AccountEntity account = await AccountService.GetSavedAccountEntityAsync();

            return new OrganisationImageEntity
            {
               DescriptionEn = null,
               DescriptionFr = null,
               HasPendingInsert = true,
               HasPendingUpdate = false,
               Id = Guid.NewGuid(),
               ImageBase64 = photoBase64,
               ImageContentTypeEnum = ContentType,
               IsDeleted = false,
               IsEnabled = true,
               OrganisationId = account.OrganisationId,
               AllowUpdate = true
            };
         }
         else
         {
            // This changes the same object that is shown in the list, before the online call, so
            // the new image stays on it even if that call fails.
            updatedOrganisationImage.ImageBase64 = photoBase64;
            updatedOrganisationImage.HasPendingUpdate = true;
            return updatedOrganisationImage;
         }
      }

      #endregion

   }
}
