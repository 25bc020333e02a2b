/*
 * Lists the organisation's non-deleted payment modes and opens an edit page either for one of them
 * or for a new one. InitializeAsync fetches, sorts and replaces the whole PaymentModes collection.
 * Both commands go through ShowPaymentModePageAsync, which awaits the page's outcome and reloads
 * the list when that outcome is anything but Unchanged.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.PaymentMode;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.PaymentMode;

public class PaymentModeListViewModel : ViewModelBase
{
    /// <summary>
    /// Builds the banner text by inserting the application name into the localized format string.
    /// </summary>
    public string? PaymentMode_BannerMessage => string.Format(Resources_Strings.PaymentMode_BannerMessageFormat, Resources_Strings.ApplicationName);
    
    private ObservableCollection<PaymentModeItemViewModel> paymentModes = [];
    public ObservableCollection<PaymentModeItemViewModel> PaymentModes
    {
        get => paymentModes;
        set => SetProperty(ref paymentModes, value);
    }

    /// <summary>
    /// A null item is ignored. Exceptions from opening the page or reloading go to ExceptionService
    /// instead of escaping the command.
    /// </summary>
    public ICommand PaymentModeSelectedCommand => new AsyncRelayCommand<PaymentModeItemViewModel>(async (item) =>
    {
        try
        {
            if (item != null) await ShowPaymentModePageAsync(item.Id);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
    public ICommand CreatePaymentModeCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await ShowPaymentModePageAsync(null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    private async Task ShowPaymentModePageAsync(Guid? paymentModeId)
    {
        var page = new PaymentModePage(paymentModeId);
        var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page);
        // Only an outcome other than Unchanged triggers a reload, so closing the page without a
        // change costs no extra fetch.
        if (result != ContentActionExEnum.Unchanged)
        {
            Result = ChangedEnum.Changed;
            await InitializeAsync();
        }
    }

    /// <summary>
    /// This is set to Changed here and never reset, so it reports whether any edit happened during
    /// this screen's lifetime.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            var items = await OrganisationDataService.GetAllPaymentModesAsync(new Domain.Filters.OrganisationData.PaymentModeFilter() { IncludeDeleted = false });
            var viewModelList = new List<PaymentModeItemViewModel>();
            // Ordering by the negated flag puts enabled modes first, since false sorts before
            // true. Ties sort by name: enabled Cash, disabled Bank and enabled Card come out as
            // Card, Cash, Bank.
            foreach (var paymentMode in items.OrderBy(paymentMode => !paymentMode.IsEnabled).ThenBy(paymentMode => paymentMode.Name))
            {
                viewModelList.Add(new PaymentModeItemViewModel()
                {
                    Id = paymentMode.Id,
                    Name = paymentMode.Name,
                    DefaultStateDescription = GetDefaultStateDescription(paymentMode),
                    PaymentInstructions = paymentMode.PaymentInstructions,
                    IsEnabled = paymentMode.IsEnabled,
                });
            }
            PaymentModes = new(viewModelList);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private string GetDefaultStateDescription(PaymentModeEntity paymentModeEntity)
    {
        if (paymentModeEntity.IsDefault)
        {
            return Resources_Strings.PaymentMode_Default;
        }
        else
        {
            return string.Empty;
        }
    }
}
