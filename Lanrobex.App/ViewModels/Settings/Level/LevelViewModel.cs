/*
 * Edits one level, or creates one when InitializeAsync receives a null id. It loads name, rank,
 * default flags, enabled state and image into bindable properties. Save, delete and archive all go
 * to the server and require connectivity. Save and delete pop the page after setting Result.
 * Archive and unarchive flip IsEnabled in place and keep the page open. LevelListViewModel reads
 * Result after navigation to decide whether to reload.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.OrganisationImage;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Settings.Level;

public class LevelViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Unchanged unless a save, delete or archive toggle succeeds. Cancelling any dialog leaves it
    /// as it is.
    /// </summary>
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;

    /// <summary>
    /// Set only by InitializeAsync, from whether the level id is null. SaveCommand uses it to
    /// choose between Inserted and Updated.
    /// </summary>
    public bool IsInsert
    {
        get => isInsert;
        set => SetProperty(ref isInsert, value);
    }

    public Guid OrganisationImageId
    {
        get => organisationImageId;
        set => SetProperty(ref organisationImageId, value);
    }

    public ImageSource? ImageSource
    {
        get => imageSource;
        set => SetProperty(ref imageSource, value);
    }

    public ValidatableString Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }

    public ValidatableString Rank
    {
        get => rank;
        set => SetProperty(ref rank, value);
    }

    public bool IsDefaultPuppy
    {
        get => isDefaultPuppy;
        set => SetProperty(ref isDefaultPuppy, value);
    }

    public bool IsDefaultAdult
    {
        get => isDefaultAdult;
        set => SetProperty(ref isDefaultAdult, value);
    }

    public bool ShowActions
    {
        get => showActions;
        set => SetProperty(ref showActions, value);
    }

    /// <summary>
    /// Both checkbox texts are formatted with the same AdultDogAgeInMonths value from the saved
    /// server configuration.
    /// </summary>
    public String CheckboxIsDefaultPuppyDescription
    {
        get => checkboxIsDefaultPuppyDescription;
        set => SetProperty(ref checkboxIsDefaultPuppyDescription, value);
    }

    public String CheckboxIsDefaultAdultDescription
    {
        get => checkboxIsDefaultAdultDescription;
        set => SetProperty(ref checkboxIsDefaultAdultDescription, value);
    }

    /// <summary>
    /// Opens the image picker limited to DogLevel images and passes the current image id along.
    /// Only an OK result replaces the image id and preview. The selection is read from the picker
    /// page's view model after it closes.
    /// </summary>
    public ICommand ImageClickedCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    try
                    {
                        var page = new OrganisationImageListPage(Resources_Strings.Level_SelectImageTitle, ImageContentTypeEnum.DogLevel, OrganisationImageId);
                        var result = await NavigationService.PushWithResultAsync<OKCancelEnum>(page, true);
                        if (result == OKCancelEnum.OK)
                        {
                            var organisationImageEntity = page.ViewModel.SelectedOrganisationImage;

                            OrganisationImageId = organisationImageEntity.Id;
                            ImageSource = ImageHelper.Base64ToImageSource(organisationImageEntity.ImageBase64);
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
        }
    }

    /// <summary>
    /// Plain synchronous toggles for the checkbox labels. The flags are only saved by SaveCommand.
    /// </summary>
    public ICommand ToggleIsDefaultPuppyCommand
    {
        get
        {
            return new Command(() => IsDefaultPuppy = !IsDefaultPuppy);
        }
    }


    public ICommand ToggleIsDefaultAdultCommand
    {
        get
        {
            return new Command(() => IsDefaultAdult = !IsDefaultAdult);
        }
    }

    /// <summary>
    /// Shows the rank help text in an OK-only modal.
    /// </summary>
    public ICommand ShowRankTooltipCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    try
                    {

                        await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_Information,
                        Resources_Strings.Level_RankTooltip,
                        imageSource: ResourceHelper.GetImageSource("sort.png"),
                        okStyleEnum: ButtonStyleEnum.Delete);
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
        }
    }


    /// <summary>
    /// Steps run in this order: local validation, connectivity check, building or loading the
    /// entity, server save, then popping the page. Every early return still reaches the finally
    /// block, which clears IsBusy.
    /// </summary>
    public ICommand SaveCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    IsBusy = true;

                    try
                    {
                        // Validation comes before the connectivity check, so invalid input is
                        // reported even when offline.
                        if (!ValidateAll())
                        {
                            DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                            return;
                        }

                        if (!await ConnectivityService.AssertOnlineWithDialog())
                        {
                            return;
                        }

                        LevelEntity levelEntity;

                        // Editing reloads the stored entity and overwrites only the edited fields.
                        // This keeps all other fields as stored.
                        if (LevelId != null)
                        {
                            levelEntity = await OrganisationDataService.FindLevelAsync((Guid)LevelId);
                        }
                        else
                        {
                            var accountEntity = await AccountService.GetSavedAccountEntityAsync();

                            // A new level gets a client-generated Guid and the saved account's
                            // organisation. It is flagged HasPendingInsert with no pending update.
                            levelEntity = new LevelEntity()
                            {
                                Id = Guid.NewGuid(),
                                OrganisationId = accountEntity.OrganisationId,
                                IsDeleted = false,
                                HasPendingUpdate = false,
                                HasPendingInsert = true
                            };
                        }

                        // The parse is reached only after ValidateAll has passed Rank through
                        // IsIntegerRule.
                        levelEntity.Rank = int.Parse(Rank.Value);
                        levelEntity.IsDefaultPuppy = IsDefaultPuppy;
                        levelEntity.IsDefaultAdult = IsDefaultAdult;
                        levelEntity.Name = Name.Value;
                        levelEntity.OrganisationImageId = OrganisationImageId;
                        levelEntity.IsEnabled = IsEnabled;

                        // On failure the server message is shown and the page stays open with
                        // Result unchanged.
                        ResultDto result = await OrganisationDataService.InsertOrUpdateLevelOnlineAsync(levelEntity);
                        if (!result.Succeeded)
                        {
                            await DialogService.ShowModalOkAsync(Resources_Strings.Generic_SaveFailed, result.Message, imageSource:ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                            return;
                        }

                        // Result must be set before PopAsync, because the list page reads it once
                        // navigation returns.
                        Result = IsInsert ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;
                        await NavigationService.PopAsync();
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
        }
    }

    /// <summary>
    /// Deleting goes through four gates in order: an existing id, being online, server permission,
    /// then user confirmation. Only after a successful server delete does it set Deleted and close
    /// the page.
    /// </summary>
    public ICommand DeleteCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    IsBusy = true;

                    try
                    {
                        // Insert mode has no stored level, so there is nothing to delete.
                        if (LevelId == null)
                        {
                            return;
                        }

                        if (!await ConnectivityService.AssertOnlineWithDialog())
                        {
                            return;
                        }

                        // Asks the server first, so a refusal reason such as the level being in
                        // use can be shown before asking for confirmation.
                        var canDeleteResult = await OrganisationDataService.CanDeleteLevelOnlineAsync((Guid)LevelId);
                        if (!canDeleteResult.Succeeded)
                        {
                            await DialogService.ShowModalOkAsync(Resources_Strings.Generic_DeleteForbidden, canDeleteResult.Message, imageSource: ResourceHelper.GetImageSource("undraw_notify_re_65on.png"));
                            return;
                        }

                        var dialogResult = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Level_ConfirmDeleteTitle,
                                                                                      Resources_Strings.Level_ConfirmDeleteMessage,
                                                                                      okText: Resources_Strings.Generic_Delete,
                                                                                      cancelText: Resources_Strings.Generic_Cancel,
                                                                                      imageSource: ResourceHelper.GetImageSource("delete.png"),
                                                                                      okStyleEnum: ButtonStyleEnum.Delete);
                        if (dialogResult == OKCancelEnum.OK)
                        {
                            ResultDto result = await OrganisationDataService.DeleteLevelOnlineAsync((Guid)LevelId);
                            if (!result.Succeeded)
                            {
                                DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete + " : " + result.Message);
                                return;
                            }

                            // Set before popping so the list sees the deletion and reloads.
                            Result = ContentActionExEnum.Deleted;
                            await NavigationService.PopAsync();
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
        }
    }

    /// <summary>
    /// Toggles the enabled state on the server, always requesting the opposite of the current
    /// IsEnabled. Every dialog text depends on the current state. For example, with IsEnabled true
    /// the checks and update use false, and the archive wording and icon appear.
    /// </summary>
    public ICommand ArchiveUnarchiveCommand
    {
        get
        {
            return new AsyncRelayCommand(
                async () =>
                {
                    IsBusy = true;

                    try
                    {
                        if (LevelId == null)
                        {
                            return;
                        }

                        if (!await ConnectivityService.AssertOnlineWithDialog())
                        {
                            return;
                        }

                        var canUpdateIsEnabledResult = await OrganisationDataService.CanUpdateLevelIsEnabledOnlineAsync((Guid)LevelId, !IsEnabled);
                        if (!canUpdateIsEnabledResult.Succeeded)
                        {
                            // A refused unarchive, when the level is currently disabled, shows
                            // UnarchiveForbidden. A refused archive shows ArchiveForbidden.
                            await DialogService.ShowModalOkAsync(!IsEnabled ? Resources_Strings.Generic_UnarchiveForbidden : Resources_Strings.Generic_ArchiveForbidden, 
                                                                 canUpdateIsEnabledResult.Message, 
                                                                 imageSource: ResourceHelper.GetImageSource("undraw_notify_re_65on.png"));
                            return;
                        }

                        var dialogResult = await DialogService.ShowModalOkCancelAsync(IsEnabled ? Resources_Strings.Level_ConfirmDisableTitle : Resources_Strings.Level_ConfirmEnableTitle,
                                                                                      IsEnabled ? Resources_Strings.Level_ConfirmDisableMessage : Resources_Strings.Level_ConfirmEnableMessage, 
                                                                                      okText: IsEnabled ? Resources_Strings.Generic_Archive : Resources_Strings.Generic_Unachive,
                                                                                      cancelText: Resources_Strings.Generic_Cancel,
                                                                                      imageSource: IsEnabled ? ResourceHelper.GetImageSource("archive.png") : ResourceHelper.GetImageSource("archive_undo.png"),
                                                                                      okStyleEnum: ButtonStyleEnum.Delete);
                        if (dialogResult == OKCancelEnum.OK)
                        {
                            ResultDto result = await OrganisationDataService.UpdateLevelIsEnabledOnlineAsync((Guid)LevelId, !IsEnabled);
                            if (!result.Succeeded)
                            {
                                DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled + " : " + result.Message);
                                return;
                            }

                            // The page stays open. Result is set to Updated so the list reloads on
                            // return.
                            Result = ContentActionExEnum.Updated;
                            // Flipped only after the server confirms, so the local state follows
                            // the stored state.
                            IsEnabled = !IsEnabled;
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
        }
    }

    #endregion

    #region Fields
    private ValidatableString name = new(true, false);
    private ValidatableString rank = new(true, false);

    /// <summary>
    /// Null in insert mode. Delete and archive use this to return early.
    /// </summary>
    private Guid? LevelId;
    private bool isInsert = false;
    private Guid organisationImageId;
    private ImageSource? imageSource;
    private bool isEnabled;
    private bool isDefaultPuppy;
    private bool isDefaultAdult;

    private bool showActions;
    private string checkboxIsDefaultPuppyDescription;
    private string checkboxIsDefaultAdultDescription;

    #endregion

    #region Constructors
    /// <summary>
    /// Sets up the validation rules once per instance. Name is checked against LevelDto's data
    /// annotations, and Rank must be an integer.
    /// </summary>
    public LevelViewModel()
    {
        // The returned lambda reads name.Value each time validation runs, not at construction, so
        // the current text is what gets checked. Only the Name member of a LevelDto built from it
        // is validated.
        Func<ValidationContext> CreationGetValidationContext() => () =>
        {
            var dto = new LevelDto()
            {
                Name = name.Value
            };

            return new ValidationContext(dto)
            {
                MemberName = nameof(dto.Name),
                DisplayName = Resources_Strings.Level_Name
            };
        };
        Name.Validations.Add(new DataAnnotationValidationRule<string>(CreationGetValidationContext()));

        Rank.Validations.Add(new IsIntegerRule());
    }

    #endregion
    #region Methods

    /// <summary>
    /// &amp;&amp; stops at the first failure, so Rank is only validated when Name passes.
    /// </summary>
    public bool ValidateAll()
    {
        return Name.Validate() && Rank.Validate();
    }

    /// <summary>
    /// Must run before any command. It sets LevelId and IsInsert, which the save, delete and
    /// archive commands depend on. On any exception, ExceptionService handles it and the fields
    /// loaded so far stay as they are.
    /// </summary>
    public async Task InitializeAsync(Guid? levelId)
    {
        IsBusy = true;
        try
        {
            LevelId = levelId;
            IsInsert = levelId == null;

            var serverAppConfigurationEntity = await ConfigurationService.GetSavedServerAppConfigurationAsync();
            CheckboxIsDefaultPuppyDescription = string.Format(Resources_Strings.Level_IsDefaultPuppyFormat, serverAppConfigurationEntity.AdultDogAgeInMonths);
            CheckboxIsDefaultAdultDescription = string.Format(Resources_Strings.Level_IsDefaultAdultFormat, serverAppConfigurationEntity.AdultDogAgeInMonths);

            if (levelId != null)
            {
                var levelEntity = await OrganisationDataService.FindLevelAsync((Guid)levelId);
                // A missing level is raised as an ApplicationDataException with the id in D
                // format. The catch below passes it to ExceptionService.
                if (levelEntity == null)
                {
                    throw new ApplicationDataException($"No level found with id = '{((Guid)levelId):D}'");
                }

                Name.Value = levelEntity.Name;
                Rank.Value = levelEntity.Rank.ToString();
                IsDefaultAdult = levelEntity.IsDefaultAdult;
                IsDefaultPuppy = levelEntity.IsDefaultPuppy;
                var image = await OrganisationDataService.FindOrganisationImageAsync(levelEntity.OrganisationImageId);
                // The image id is taken from the loaded image record rather than directly from the
                // level entity.
                OrganisationImageId = image.Id;
                ImageSource = ImageHelper.Base64ToImageSource(image.ImageBase64);
                ShowActions = true;
                IsEnabled = levelEntity.IsEnabled;
            }
            else
            {
                var filter = new OrganisationImageFilter() { IncludeDeleted = false, ImageContentTypeEnum = ImageContentTypeEnum.DogLevel };
                // New levels default to the DogLevel image whose DescriptionEn sorts first. If no
                // such image exists, First throws and the catch routes the exception to
                // ExceptionService.
                var image = (await OrganisationDataService.GetAllOrganisationImageAsync(filter)).OrderBy(image => image.DescriptionEn).First();
                OrganisationImageId = image.Id;
                ImageSource = ImageHelper.Base64ToImageSource(image.ImageBase64);
                ShowActions = false;
                // New levels start enabled and hide the delete and archive actions.
                IsEnabled = true;
            }
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
        }
    }

    #endregion
}
